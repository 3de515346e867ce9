// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): the embedded database engine,
// handed on to SQLite (Mono.Data.Sqlite over the system's libsqlite3). The file password of a
// SQL Server Compact connection string has no SQLite counterpart and is not used.
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            Match source = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]+)", RegexOptions.IgnoreCase);
            string path = source.Groups[1].Value.Trim();
            if (Path.DirectorySeparatorChar != '\\')
                path = path.Replace('\\', Path.DirectorySeparatorChar);
            // Write-ahead logging, so that a write goes through while another connection still holds an
            // unfinished reader (one left open by an exception), as SQL Server Compact allows.
            Inner = new SqliteConnection("Data Source=" + path + ";Journal Mode=WAL");
        }

        public void Open() => Inner.Open();

        public void Close() => Inner.Close();

        public void Dispose() => Inner.Dispose();
    }
}
