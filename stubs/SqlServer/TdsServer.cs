// A stand-in for SQL Server, which can't be had on these machines: a small TDS server on 127.0.0.1 that
// serves the one database pelrofen_blogs and hands the real work to SQLite (Mono.Data.Sqlite) in a data
// file. It answers only the conversation that Mono's SqlClient holds with it for LINQ to SQL: prelogin,
// login, SQL batches, sp_executesql RPCs and transactions. Usage: SqlServer.exe PORT DATAFILE
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public class TdsServer
    {
        // Chinese_PRC_CI_AS: LCID 2052, code page 936
        static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        static readonly Encoding Gbk = Encoding.GetEncoding(936);
        static readonly DateTime Epoch = new DateTime(1900, 1, 1);
        const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        readonly TcpListener listener;
        readonly string connectionString;
        long transactions;

        static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args[1]);
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        // Starts serving on 127.0.0.1:port; a new data file is first given the schema script.
        public static TdsServer Start(int port, string dataFile)
        {
            bool fresh = !File.Exists(dataFile) || new FileInfo(dataFile).Length == 0;
            var server = new TdsServer(port, dataFile);
            if (fresh)
            {
                string script = Path.Combine(Path.GetDirectoryName(typeof(TdsServer).Assembly.Location), "pelrofen_blogs.sql");
                using (var db = server.Open())
                using (var cmd = db.CreateCommand())
                {
                    cmd.CommandText = Rewrite(File.ReadAllText(script));
                    cmd.ExecuteNonQuery();
                }
            }
            server.listener.Start();
            new Thread(server.Accept) { IsBackground = true }.Start();
            return server;
        }

        TdsServer(int port, string dataFile)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            connectionString = "Data Source=" + dataFile;
        }

        public void Stop()
        {
            listener.Stop();
        }

        SqliteConnection Open()
        {
            var db = new SqliteConnection(connectionString);
            db.Open();
            using (var cmd = db.CreateCommand())
            {
                cmd.CommandText = "PRAGMA busy_timeout = 10000";
                cmd.ExecuteNonQuery();
            }
            return db;
        }

        // The T-SQL that SQLite lacks.
        static string Rewrite(string sql)
        {
            // Only the first SELECT TOP (n) is rewritten, and its LIMIT goes onto the end of the
            // whole text, whereas SQL Server applies each TOP to its own SELECT wherever that
            // stands in the batch.
            var top = Regex.Match(sql, @"SELECT TOP \((\S+?)\)");
            if (top.Success)
                sql = sql.Remove(top.Index, top.Length).Insert(top.Index, "SELECT") + " LIMIT " + top.Groups[1].Value;
            sql = sql.Replace("CONVERT(Int,SCOPE_IDENTITY())", "last_insert_rowid()");
            sql = Regex.Replace(sql, @"\[dbo\]\.|\bdbo\.", "");
            sql = Regex.Replace(sql, @"(?<!;)\r?\n\r?\n", ";\n");
            return Regex.Replace(sql, @"int IDENTITY\(1,1\)", "INTEGER", RegexOptions.IgnoreCase);
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (var stream = client.GetStream())
                using (var db = Open())
                {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        var reply = new MemoryStream();
                        var w = new BinaryWriter(reply);
                        if (type == 0x12) PreLogin(w);
                        else if (type == 0x10) Login(w);
                        else if (type == 0x01) Execute(db, w, Encoding.Unicode.GetString(message, Headers(message), message.Length - Headers(message)), null);
                        else if (type == 0x03) Rpc(db, w, message);
                        else if (type == 0x0E) Transaction(db, w, message);
                        else Done(w, 0xFD, 0, 0);
                        Send(stream, reply.ToArray());
                    }
                }
            }
            catch (IOException) { }
        }

        static byte[] ReadMessage(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            type = 0;
            while (true)
            {
                if (!Fill(stream, header)) return null;
                type = header[0];
                var body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!Fill(stream, body)) return null;
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) return message.ToArray();
            }
        }

        static bool Fill(Stream stream, byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return false;
            return true;
        }

        static void Send(Stream stream, byte[] data)
        {
            const int size = 4096 - 8;
            byte id = 1;
            for (int at = 0; at == 0 || at < data.Length; at += size)
            {
                int n = Math.Min(size, data.Length - at), length = n + 8;
                bool last = at + size >= data.Length;
                stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)(length >> 8), (byte)length, 0, 0, id++, 0 }, 0, 8);
                stream.Write(data, at, n);
            }
        }

        static int Headers(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        static void PreLogin(BinaryWriter w)
        {
            // VERSION 10.0, ENCRYPTION not supported, INSTOPT, THREADID (empty), MARS off
            w.Write(new byte[] { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF });
            w.Write(new byte[] { 10, 0, 0, 0, 0, 0, 2, 0, 0 });
        }

        static void Login(BinaryWriter w)
        {
            // The login message is never read, so any user name and password is accepted and the
            // session is reported as being in pelrofen_blogs whatever database was asked for. SQL
            // Server checks the credentials and switches to the requested database or refuses the
            // login.
            Token(w, 0xE3, t => { t.Write((byte)1); BVarChar(t, "pelrofen_blogs"); BVarChar(t, "master"); });
            Token(w, 0xE3, t => { t.Write((byte)7); t.Write((byte)5); t.Write(Collation); t.Write((byte)0); });
            Token(w, 0xAD, t =>
            {
                t.Write((byte)1);
                t.Write(new byte[] { 0x74, 0, 0, 4 });
                BVarChar(t, "Microsoft SQL Server");
                t.Write(new byte[] { 10, 0, 0, 0 });
            });
            Done(w, 0xFD, 0, 0);
        }

        void Transaction(SqliteConnection db, BinaryWriter w, byte[] message)
        {
            // Only the request type is read. The isolation level and name that a begin request
            // carries are ignored, and every type other than 5 and 7 rolls back, while SQL Server
            // applies the isolation level and handles each request type in its own way.
            int request = BitConverter.ToUInt16(message, Headers(message));
            string sql = request == 5 ? "BEGIN" : request == 7 ? "COMMIT" : "ROLLBACK";
            try
            {
                using (var cmd = db.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqliteException e)
            {
                Error(w, e.Message);
                Done(w, 0xFD, 0x02, 0);
                return;
            }
            long descriptor = request == 5 ? Interlocked.Increment(ref transactions) : 0;
            Token(w, 0xE3, t =>
            {
                t.Write((byte)(request == 5 ? 8 : request == 7 ? 9 : 10));
                t.Write((byte)(request == 5 ? 8 : 0));
                if (request == 5) t.Write(descriptor);
                t.Write((byte)(request == 5 ? 0 : 8));
                if (request != 5) t.Write(0L);
            });
            Done(w, 0xFD, 0, 0);
        }

        // sp_executesql: @stmt, @params, then the named values.
        void Rpc(SqliteConnection db, BinaryWriter w, byte[] message)
        {
            var r = new BinaryReader(new MemoryStream(message));
            r.BaseStream.Position = Headers(message);
            // The procedure name or ID is skipped, so every RPC runs as sp_executesql whichever
            // procedure the client named, unlike SQL Server, which runs the one named.
            int name = r.ReadUInt16();
            if (name == 0xFFFF) r.ReadUInt16(); else r.ReadBytes(name * 2);
            r.ReadUInt16();
            string sql = null;
            var parameters = new List<SqliteParameter>();
            for (int i = 0; r.BaseStream.Position < message.Length; i++)
            {
                string parameter = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                r.ReadByte();
                object value = ReadValue(r);
                if (i == 0) sql = (string)value;
                else if (i > 1) parameters.Add(new SqliteParameter(parameter, value));
            }
            Execute(db, w, sql, parameters);
        }

        static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x26: // INTN
                case 0x68: // BITN
                case 0x6F: // DATETIMN
                    r.ReadByte();
                    int length = r.ReadByte();
                    if (length == 0) return DBNull.Value;
                    if (type == 0x68) return (int)r.ReadByte();
                    if (type == 0x6F) return FromDateTime(r.ReadInt32(), r.ReadUInt32());
                    return length == 8 ? r.ReadInt64() : length == 4 ? r.ReadInt32() : length == 2 ? r.ReadInt16() : (long)r.ReadByte();
                case 0xE7: // NVARCHAR
                case 0xA7: // VARCHAR
                    int max = r.ReadUInt16();
                    r.ReadBytes(5);
                    if (max == 0xFFFF) return ReadPlp(r, type == 0xE7 ? Encoding.Unicode : Gbk);
                    int size = r.ReadUInt16();
                    return size == 0xFFFF ? DBNull.Value : (object)(type == 0xE7 ? Encoding.Unicode : Gbk).GetString(r.ReadBytes(size));
                case 0x63: // NTEXT
                case 0x23: // TEXT
                    r.ReadInt32();
                    r.ReadBytes(5);
                    int count = r.ReadInt32();
                    return count < 0 ? DBNull.Value : (object)(type == 0x63 ? Encoding.Unicode : Gbk).GetString(r.ReadBytes(count));
                default:
                    // A parameter of any TDS type not listed here throws NotSupportedException,
                    // which Rpc does not catch, whereas SQL Server accepts every parameter type.
                    throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
            }
        }

        static object ReadPlp(BinaryReader r, Encoding encoding)
        {
            if (r.ReadUInt64() == ulong.MaxValue) return DBNull.Value;
            var data = new MemoryStream();
            for (int chunk; (chunk = r.ReadInt32()) != 0;)
                data.Write(r.ReadBytes(chunk), 0, chunk);
            return encoding.GetString(data.ToArray());
        }

        static string FromDateTime(int days, uint ticks)
        {
            return Epoch.AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0)).ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        // Runs the statements; each result set goes back as COLMETADATA and ROWs, the rows affected on DONE.
        void Execute(SqliteConnection db, BinaryWriter w, string sql, List<SqliteParameter> parameters)
        {
            byte inner = parameters == null ? (byte)0xFD : (byte)0xFF, last = parameters == null ? (byte)0xFD : (byte)0xFE;
            try
            {
                using (var cmd = db.CreateCommand())
                {
                    cmd.CommandText = Rewrite(sql);
                    foreach (var parameter in parameters ?? new List<SqliteParameter>())
                        cmd.Parameters.Add(parameter);
                    using (var reader = cmd.ExecuteReader())
                    {
                        bool results = false;
                        do
                        {
                            if (reader.FieldCount == 0) continue;
                            var rows = new List<object[]>();
                            while (reader.Read())
                            {
                                var row = new object[reader.FieldCount];
                                reader.GetValues(row);
                                rows.Add(row);
                            }
                            var kinds = new char[reader.FieldCount];
                            w.Write((byte)0x81);
                            w.Write((ushort)kinds.Length);
                            for (int i = 0; i < kinds.Length; i++)
                            {
                                // Columns are described only as int, bit, datetime or nvarchar,
                                // and integers go out as 4 bytes. So a bigint, decimal or float
                                // column reaches the client as text, whereas SQL Server describes
                                // each column by its declared type.
                                kinds[i] = Kind(reader.GetDataTypeName(i), rows, i);
                                w.Write(0);
                                w.Write((ushort)1);
                                if (kinds[i] == 'i') w.Write(new byte[] { 0x26, 4 });
                                else if (kinds[i] == 'b') w.Write(new byte[] { 0x68, 1 });
                                else if (kinds[i] == 'd') w.Write(new byte[] { 0x6F, 8 });
                                else { w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); }
                                BVarChar(w, reader.GetName(i));
                            }
                            foreach (var row in rows)
                            {
                                w.Write((byte)0xD1);
                                for (int i = 0; i < kinds.Length; i++)
                                    WriteValue(w, kinds[i], row[i]);
                            }
                            Done(w, inner, 0x11, rows.Count);
                            results = true;
                        } while (reader.NextResult());
                        Done(w, last, results ? 0 : 0x10, Math.Max(reader.RecordsAffected, 0));
                    }
                }
            }
            catch (Exception e)
            {
                Error(w, e.Message);
                Done(w, last, 0x02, 0);
            }
        }

        static char Kind(string declared, List<object[]> rows, int column)
        {
            declared = declared.ToLowerInvariant();
            if (declared.StartsWith("int")) return 'i';
            if (declared == "bit") return 'b';
            if (declared == "datetime") return 'd';
            if (declared != "") return 's';
            foreach (var row in rows)
                if (!(row[column] is DBNull)) return row[column] is long || row[column] is int ? 'i' : 's';
            return 's';
        }

        static void WriteValue(BinaryWriter w, char kind, object value)
        {
            bool isNull = value == null || value is DBNull;
            if (kind == 's')
            {
                if (isNull) { w.Write(ulong.MaxValue); return; }
                byte[] data = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                w.Write((ulong)data.Length);
                if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
                w.Write(0);
            }
            else if (isNull) w.Write((byte)0);
            else if (kind == 'i') { w.Write((byte)4); w.Write(Convert.ToInt32(value)); }
            else if (kind == 'b') { w.Write((byte)1); w.Write((byte)(Convert.ToBoolean(value) ? 1 : 0)); }
            else
            {
                var date = value is DateTime ? (DateTime)value : DateTime.Parse((string)value, CultureInfo.InvariantCulture);
                w.Write((byte)8);
                w.Write((date.Date - Epoch).Days);
                w.Write((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3));
            }
        }

        static void Done(BinaryWriter w, byte token, int status, long count)
        {
            w.Write(token);
            w.Write((ushort)status);
            w.Write((ushort)0);
            w.Write(count);
        }

        static void Error(BinaryWriter w, string text)
        {
            Token(w, 0xAA, t =>
            {
                t.Write(50000);
                t.Write((byte)1);
                t.Write((byte)16);
                t.Write((ushort)text.Length);
                t.Write(Encoding.Unicode.GetBytes(text));
                BVarChar(t, "");
                BVarChar(t, "");
                t.Write(1);
            });
        }

        static void Token(BinaryWriter w, byte token, Action<BinaryWriter> body)
        {
            var data = new MemoryStream();
            body(new BinaryWriter(data));
            w.Write(token);
            w.Write((ushort)data.Length);
            w.Write(data.ToArray());
        }

        static void BVarChar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }
    }
}
