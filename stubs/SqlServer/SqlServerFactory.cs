// Stands in for SQL Server and its ADO.NET client (System.Data.SqlClient), which are not here.
// An ADO.NET provider over Microsoft.Data.Sqlite: it runs the data layer's T-SQL unchanged but for
// two things SQLite reads otherwise: the "dbo." schema prefix is dropped and a leading
// "SELECT TOP n" becomes "SELECT ... LIMIT n". Register it with
// DbProviderFactories.RegisterFactory(SqlServerFactory.InvariantName, SqlServerFactory.Instance)
// and give a SQLite connection string ("Data Source=file.db"); SQL Server keywords it does not
// know are dropped.
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public const string InvariantName = "SqlServer.Stub";
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection() => new SqlServerConnection();
    }

    public class SqlServerConnection : SqliteConnection
    {
        /// <summary>SQL Server keywords that SQLite does not know (Connect Timeout ...) are dropped.</summary>
        public override string ConnectionString
        {
            get => base.ConnectionString;
            set
            {
                DbConnectionStringBuilder given = new DbConnectionStringBuilder { ConnectionString = value };
                SqliteConnectionStringBuilder kept = new SqliteConnectionStringBuilder();
                foreach (string key in given.Keys)
                    if (kept.ContainsKey(key)) kept[key] = given[key];
                base.ConnectionString = kept.ConnectionString;
            }
        }

        public override SqliteCommand CreateCommand() => new SqlServerCommand { Connection = this };
    }

    public class SqlServerCommand : SqliteCommand
    {
        private static readonly Regex Schema = new Regex(@"\bdbo\.", RegexOptions.IgnoreCase);
        private static readonly Regex Top = new Regex(@"^\s*SELECT\s+TOP\s+(\d+)\s", RegexOptions.IgnoreCase);

        public override string CommandText
        {
            get => base.CommandText;
            set => base.CommandText = toSqlite(value);
        }

        private static string toSqlite(string sql)
        {
            sql = Schema.Replace(sql, "");
            Match top = Top.Match(sql);
            return top.Success ? "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value : sql;
        }
    }
}
