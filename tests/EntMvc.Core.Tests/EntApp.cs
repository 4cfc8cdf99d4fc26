/*
 * Starts the real web app in memory, with its content root at the web project folder and its main
 * connection string pointed at a fresh database file in the temp folder. The constructor creates
 * that file, runs the shipped schema script and seeds thirteen customers in one command before any
 * host is built. Dispose shuts the host down, clears pooled connections and deletes the file.
 * EntAppCollection shares one instance across every test class in the named collection.
 */
using System.Data.Common;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Data.Sqlite;
using SqlServer;
using Xunit;

namespace EntMvc.Core.Tests
{
    /// <summary>
    /// The real web app, content root its own folder, on a temp database built from the data layer's
    /// schema. Customers 1-11: parent 700000001, CAN 1000000nn, name "Acme (12-n)" (names run against
    /// CAN); 12: parent 700000002 "Zed Acme"; 13: parent 700000002 "Bluewater".
    /// </summary>
    public class EntApp : WebApplicationFactory<Program>
    {
        /// <summary>
        /// A new GUID per instance gives every run its own database file.
        /// </summary>
        public readonly string Db = Path.Combine(Path.GetTempPath(), "EntMvc.Core.Tests-" + Guid.NewGuid().ToString("N") + ".db");

        public EntApp()
        {
            using DbConnection con = SqlServerFactory.Instance.CreateConnection();
            con.ConnectionString = "Data Source=" + Db;
            con.Open();
            using DbCommand com = con.CreateCommand();
            // Customer names count down as the ids count up: i = 3 gives CAN 100000003 and a name
            // ending in 09, so ordering by name is the reverse of ordering by CAN.
            com.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")) + "INSERT INTO dbo.CUSTOMER (CUSTOMER_ID, CAN, PARENTRIN, BUS_NAME) VALUES "
                + string.Join(",", Enumerable.Range(1, 11).Select(i => $"({i}, '1000000{i:00}', '700000001', 'Acme {12 - i:00}')"))
                + ", (12, '100000012', '700000002', 'Zed Acme'), (13, '100000013', '700000002', 'Bluewater')";
            com.ExecuteNonQuery();
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSolutionRelativeContentRoot("EntMvc.Core", AppContext.BaseDirectory, "EntMvc.slnx");
            // Connect Timeout=1 makes an unreachable database fail quickly instead of stalling a
            // test.
            builder.UseSetting("ConnectionStrings:MainDatabase", "Data Source=" + Db + ";Connect Timeout=1");
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Pools are cleared after the host is disposed, so no pooled connection is still
            // holding the file when it is deleted.
            SqliteConnection.ClearAllPools();
            File.Delete(Db);
        }
    }

    [CollectionDefinition(Name)]
    public class EntAppCollection : ICollectionFixture<EntApp>
    {
        public const string Name = "EntMvc.Core";
    }
}
