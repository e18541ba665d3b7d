using System;
using System.IO;
using Model;
using SqlServer;
using Xunit;

[assembly: AssemblyFixture(typeof(Tests.Database))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // The SQL Server stand-in of stubs/, started once on a fresh data file; App.config points the Model at it.
    public class Database : IDisposable
    {
        public const string ConnectionString = "Data Source=127.0.0.1,14331;Initial Catalog=pelrofen_blogs;User ID=blog_user;Password=blog_pass";
        /// <summary>
        /// A new file name per run keeps one run from reading rows left by another.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "pelrofen_blogs_" + Guid.NewGuid().ToString("N") + ".db");
        readonly TdsServer server;

        public Database()
        {
            // The port must match the one in ConnectionString.
            server = TdsServer.Start(14331, file);
        }

        public void Dispose()
        {
            // The server is stopped first so it no longer holds the file when it is deleted.
            server.Stop();
            File.Delete(file);
        }
    }

    // Each test starts from empty tables and knows the rows that it reads.
    public abstract class EmptyTables
    {
        /// <summary>
        /// xUnit builds a new test class per test, so this clears the tables before each test.
        /// Tests run one at a time, so no test loses rows to another's clearing.
        /// </summary>
        protected EmptyTables()
        {
            var db = new RalvazaBlogsDataContext();
            foreach (var table in new[] { "pelrofen_posts", "pelrofen_users", "pelrofen_comments", "pelrofen_links" })
                db.ExecuteCommand("DELETE FROM [dbo].[" + table + "]");
        }
    }
}
