#!/bin/bash
# Builds Back end and the example, starts the SQL Server stand-in of stubs/ on a fresh data file,
# runs the example against it and stops the stand-in.
set -e
cd "$(dirname "$0")/.."
dotnet build stubs/SqlServer/SqlServer.csproj -v q -nologo
dotnet build example/Example.csproj -v q -nologo
data=$(mktemp -d)
mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe 14330 "$data/pelrofen_blogs.db" &
server=$!
trap 'kill $server; rm -rf "$data"' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; do sleep 0.2; done
mono example/bin/Debug/net48/Example.exe
