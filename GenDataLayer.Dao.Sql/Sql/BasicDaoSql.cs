using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;

namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// Base of the SQL DAOs: connections come from the ADO.NET provider registered with
    /// DbProviderFactories under ProviderName, opened with ConnectionString. Both are set once by
    /// the host (the web app from ConnectionStrings:MainDatabase). SQL Server's client is
    /// registered here as the production provider.
    /// </summary>
    public abstract class BasicDaoSql
    {
        public static string ProviderName { get; set; } = "System.Data.SqlClient";
        public static string ConnectionString { get; set; }

        static BasicDaoSql()
        {
            DbProviderFactories.RegisterFactory("System.Data.SqlClient", SqlClientFactory.Instance);
        }

        /// <summary>An open connection of the configured provider.</summary>
        protected DbConnection getDatabaseConnection()
        {
            DbConnection con = DbProviderFactories.GetFactory(ProviderName).CreateConnection();
            con.ConnectionString = ConnectionString;
            con.Open();
            return con;
        }

        protected DbCommand CreateDBCommand(DbConnection con, String sql)
        {
            DbCommand com = con.CreateCommand();
            com.CommandText = sql;
            return com;
        }

        /// <summary>n new parameters of the command's provider, not yet added to the command.</summary>
        protected DbParameter[] CreateDBParameter(DbCommand com, int n)
        {
            DbParameter[] parameters = new DbParameter[n];
            for (int i = 0; i < n; i++) parameters[i] = com.CreateParameter();
            return parameters;
        }

        /// <summary>Names the parameter (given without "@") and sets its value; null becomes DBNull.</summary>
        protected void PopulateDBParameter(DbParameter parameter, String name, Object value)
        {
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
        }

        protected String getStringValue(DbDataReader dr, String column)
        {
            Object value = dr[column];
            return value == DBNull.Value ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        protected DateTime getDateTimeValue(DbDataReader dr, String column)
        {
            Object value = dr[column];
            return value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
        }

        protected int getIntValue(DbDataReader dr, String column)
        {
            Object value = dr[column];
            return value == DBNull.Value ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }
    }
}
