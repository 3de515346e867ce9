// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): a command, with the parts of the
// SQL Server Compact dialect that the program's SQL uses translated to SQLite's.
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : IDisposable
    {
        readonly SqliteCommand inner;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            inner = new SqliteCommand(Translate(commandText), connection.Inner);
            Parameters = new SqlCeParameterCollection(inner.Parameters);
        }

        public SqlCeParameterCollection Parameters { get; }

        public SqlCeDataReader ExecuteReader() => new SqlCeDataReader(inner.ExecuteReader());

        public int ExecuteNonQuery() => inner.ExecuteNonQuery();

        public object ExecuteScalar() => inner.ExecuteScalar();

        public void Dispose() => inner.Dispose();

        /// <summary>
        /// "information_schema.tables" becomes a view over sqlite_master, and "select TOP n ..." becomes
        /// "select ... LIMIT n", the limit closing the same select (at its closing bracket or the end).
        /// </summary>
        internal static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"information_schema\.tables",
                "(select name as table_name, upper(type) as TABLE_TYPE from sqlite_master where type in ('table','view'))", RegexOptions.IgnoreCase);
            Match top;
            while ((top = Regex.Match(sql, @"select\s+top\s*\(?\s*(\d+)\s*\)?\s+", RegexOptions.IgnoreCase)).Success)
            {
                int end = top.Index + top.Length, depth = 0;
                while (end < sql.Length && !(sql[end] == ')' && depth == 0))
                {
                    if (sql[end] == '(') depth++;
                    else if (sql[end] == ')') depth--;
                    end++;
                }
                sql = new StringBuilder(sql).Insert(end, " LIMIT " + top.Groups[1].Value).Remove(top.Index, top.Length).Insert(top.Index, "select ").ToString();
            }
            return sql;
        }
    }

    public sealed class SqlCeParameterCollection
    {
        readonly SqliteParameterCollection inner;

        internal SqlCeParameterCollection(SqliteParameterCollection inner) => this.inner = inner;

        public SqlCeParameter AddWithValue(string parameterName, object value) => new SqlCeParameter(inner.AddWithValue(parameterName, value));
    }

    public sealed class SqlCeParameter
    {
        readonly SqliteParameter inner;

        internal SqlCeParameter(SqliteParameter inner) => this.inner = inner;

        public object Value { get => inner.Value; set => inner.Value = value; }

        /// <summary>Kept as set: SQLite's text holds any length, so NText needs no other handling.</summary>
        public SqlDbType SqlDbType { get; set; } = SqlDbType.NVarChar;
    }
}
