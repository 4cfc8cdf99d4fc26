// The data layer's example: builds an in-memory database from Sql/schema.sql through the SQL Server
// stand-in (stubs/SqlServer), adds two users with roles, a function and a security row, and prints
// what each DAO returns.
using System.Data.Common;
using GenDataLayer.Dao.Sql;
using SqlServer;

// The provider is registered under the same invariant name that BasicDaoSql.ProviderName receives
// next, so the DAOs' lookups by that name find this factory.
DbProviderFactories.RegisterFactory(SqlServerFactory.InvariantName, SqlServerFactory.Instance);
BasicDaoSql.ProviderName = SqlServerFactory.InvariantName;
// The DAOs built below open their own connections from this string, so the rows written through db
// must be reachable from those connections. For that reason db stays open until the program ends.
BasicDaoSql.ConnectionString = "Data Source=example;Mode=Memory;Cache=Shared";

using DbConnection db = SqlServerFactory.Instance.CreateConnection();
db.ConnectionString = BasicDaoSql.ConnectionString;
db.Open();
// Binds each value in order as p0, p1 and so on, matching @p0, @p1 in the SQL text. With no values
// the text runs as given, which is how the schema script is loaded.
void exec(string sql, params object[] values)
{
    using DbCommand com = db.CreateCommand();
    com.CommandText = sql;
    for (int i = 0; i < values.Length; i++)
    {
        DbParameter p = com.CreateParameter();
        p.ParameterName = "p" + i;
        p.Value = values[i];
        com.Parameters.Add(p);
    }
    com.ExecuteNonQuery();
}
exec(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
// Two users: the first has status A and the second status I. This lets the active-user role
// queries below be compared with the unfiltered one.
exec("INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_STATUS_IND, USER_TYPE, ACCOUNT_NBR) VALUES (@p0, @p1, @p2, 'W', @p3)", "ann", "Ann Smith", "A", 1001);
exec("INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_STATUS_IND, USER_TYPE, ACCOUNT_NBR) VALUES (@p0, @p1, @p2, 'W', @p3)", "bob", "Bob Jones", "I", 1002);
exec("INSERT INTO dbo.MV_ROLE (ROLE_ID, ROLE_NAME) VALUES (@p0, @p1)", 1, "Clerk");
exec("INSERT INTO dbo.MV_ROLE (ROLE_ID, ROLE_NAME) VALUES (@p0, @p1)", 2, "Admin");
// The first user holds roles 1 and 2 and the second holds only role 2. The Admin queries therefore
// see both users, while Clerk belongs to the first user alone.
exec("INSERT INTO dbo.MV_USER_ROLE (USER_ID, ROLE_ID, CD_EFF_DT) VALUES (@p0, @p1, @p2)", "ann", 1, new DateTime(2023, 1, 1));
exec("INSERT INTO dbo.MV_USER_ROLE (USER_ID, ROLE_ID, CD_EFF_DT) VALUES (@p0, @p1, @p2)", "ann", 2, new DateTime(2024, 1, 1));
exec("INSERT INTO dbo.MV_USER_ROLE (USER_ID, ROLE_ID, CD_EFF_DT) VALUES (@p0, @p1, @p2)", "bob", 2, new DateTime(2024, 1, 1));
exec("INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_URL) VALUES (@p0, @p1)", 10, "/Customer/CustomerSearch");
// The function URL is linked only to role 1. The two isFunctionAssignedToUser calls at the end
// therefore check one user who holds that role and one who does not.
exec("INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID) VALUES (@p0, @p1)", 1, 10);
// @p1 appears twice, so PASSWORD_EFF_TS and LAST_UPD_TS get the same value. The password column
// holds Base64 text.
exec("INSERT INTO dbo.MV_USER_SECURITY (USER_ID, PASSWORD_EFF_TS, LAST_UPD_TS, USER_PASSWORD, USER_SECRET_QUESTION, USER_SECRET_ANSWER, SSO_OID) VALUES (@p0, @p1, @p1, @p2, @p3, @p4, @p5)",
    "ann", new DateTime(2024, 3, 1), Convert.ToBase64String("s3cret"u8.ToArray()), "First pet?", "Rex", "oid-ann");

var user = new MvUserDaoSql().getMvUserDto("ann");
Console.WriteLine($"getMvUserDto(ann): {user.UserName}, status {user.UserStatusInd}, account {user.AccountNo}");
var roleDao = new MvUserRoleDaoSql();
Console.WriteLine("getMvUserRoleDtoListByUserId(ann): roles " + string.Join(", ", roleDao.getMvUserRoleDtoListByUserId("ann").Select(r => $"{r.RoleId} from {r.CdEffDt:yyyy-MM-dd}")));
Console.WriteLine("getMvUsersInRole(Admin): " + string.Join(", ", roleDao.getMvUsersInRole("Admin")));
Console.WriteLine("getMvActiveUsersInRole(Admin): " + string.Join(", ", roleDao.getMvActiveUsersInRole("Admin")));
Console.WriteLine("getMvActiveUsersInRoleForMultiSelect(\"Admin, 'Clerk'\"): " + string.Join(", ", roleDao.getMvActiveUsersInRoleForMultiSelect("Admin, 'Clerk'")));
var securityDao = new MvUserSecurityDaoSql();
var sec = securityDao.getMvUserSecurityDtoByUserId("ann");
Console.WriteLine($"getMvUserSecurityDtoByUserId(ann): password {sec.UserPassword}, question {sec.UserSecretQuestion}, answer {sec.UserSecretAnswer}");
Console.WriteLine("GetUsersByPsuidAsync(oid-ann): " + string.Join(", ", (await securityDao.GetUsersByPsuidAsync("oid-ann")).Select(r => $"{r.UserId} ({r.RoleName})")));
Console.WriteLine("isFunctionAssignedToUser(ann, /Customer/CustomerSearch): " + securityDao.isFunctionAssignedToUser("ann", "/Customer/CustomerSearch"));
Console.WriteLine("isFunctionAssignedToUser(bob, /Customer/CustomerSearch): " + securityDao.isFunctionAssignedToUser("bob", "/Customer/CustomerSearch"));
