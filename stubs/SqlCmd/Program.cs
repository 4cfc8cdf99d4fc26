// Stands in for SQL Server's sqlcmd: creates a database file anew and runs T-SQL script files
// against it through the SQL Server stand-in (stubs/SqlServer).
// Usage: dotnet run --project stubs/SqlCmd -- <database file> <script.sql> [<script.sql> ...]
using SqlServer;

string database = Path.GetFullPath(args[0]);
Directory.CreateDirectory(Path.GetDirectoryName(database));
File.Delete(database);
using var con = SqlServerFactory.Instance.CreateConnection();
con.ConnectionString = "Data Source=" + database;
con.Open();
foreach (string script in args.Skip(1))
{
    using var com = con.CreateCommand();
    com.CommandText = File.ReadAllText(script);
    com.ExecuteNonQuery();
}
Console.WriteLine(database + ": " + (args.Length - 1) + " script(s) run");
