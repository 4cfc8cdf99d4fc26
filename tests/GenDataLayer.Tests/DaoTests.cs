/*
 * Exercises the SQL DAOs for users, role assignments and security rows against a single shared
 * in-memory database. DbFixture registers the provider factory, points the static BasicDaoSql
 * settings at a shared-cache memory database, and keeps one connection open for its whole
 * lifetime, so the data outlives the connections each DAO call opens for itself. It then runs the
 * schema script and inserts users, roles, assignments, one function grant and security rows
 * through parameterized commands. Two tests change static settings and restore them in finally
 * blocks, so tests that run later see the defaults again.
 */
using System.Data.Common;
using GenDataLayer.Dao.Sql;
using GenUtil;
using SqlServer;
using Xunit;
using Enc = CelticEncryption.CelticEncryption;

namespace GenDataLayer.Tests
{
    /// <summary>
    /// A shared in-memory database built from Sql/schema.sql through the SQL Server stand-in.
    /// Roles: 1 Clerk, 2 Admin, 3 Admin (the highest Admin), 4 O'Brien. U1 active (Clerk, Admin 3),
    /// U2 inactive (Admin 3), U3 active (Admin 2, O'Brien). Security: U1 an old and a new Base64 row,
    /// U2 an encrypted row.
    /// </summary>
    public class DbFixture : IDisposable
    {
        /// <summary>
        /// U2's security row is stamped with this value, and the same value is passed to
        /// EncryptData, so the phase-Y read can decrypt using the row's LAST_UPD_TS.
        /// </summary>
        public static readonly DateTime U2Upd = new DateTime(2024, 2, 3, 4, 5, 6);
        private readonly DbConnection keeper = SqlServerFactory.Instance.CreateConnection();

        public DbFixture()
        {
            // The DAOs read these statics, so the registration, provider name and connection
            // string must be set before any DAO call.
            DbProviderFactories.RegisterFactory(SqlServerFactory.InvariantName, SqlServerFactory.Instance);
            BasicDaoSql.ProviderName = SqlServerFactory.InvariantName;
            BasicDaoSql.ConnectionString = keeper.ConnectionString = "Data Source=daotests;Mode=Memory;Cache=Shared";
            UtilSettings.EnvironmentVariableForUserCredentials = "GENDATATEST";
            // The secret is placed in the environment under the name that encrypt passes to
            // EncryptData.
            Environment.SetEnvironmentVariable("GENDATATESTCELTICENC", "test-secret");
            keeper.Open();
            // The schema runs on the kept connection, so its tables exist in the shared database
            // before the inserts.
            exec(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            foreach (var u in new object[][] { new object[] { "U1", "Ann", "A", 101 }, new object[] { "U2", "Bob", "I", 102 }, new object[] { "U3", "Cy", "A", 103 } })
                exec("INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_STATUS_IND, ACCOUNT_NBR, USER_TYPE, CREATE_TS) VALUES (@p0, @p1, @p2, @p3, 'W', @p4)", u[0], u[1], u[2], u[3], new DateTime(2020, 5, 6, 7, 8, 9));
            // Roles 2 and 3 share the name Admin, so a query that takes the highest ROLE_ID for a
            // name picks 3, held by U1 and U2; role 4's name contains an apostrophe to test quote
            // escaping.
            foreach (var r in new object[][] { new object[] { 1, "Clerk" }, new object[] { 2, "Admin" }, new object[] { 3, "Admin" }, new object[] { 4, "O'Brien" } })
                exec("INSERT INTO dbo.MV_ROLE (ROLE_ID, ROLE_NAME) VALUES (@p0, @p1)", r);
            // The effective dates fall in different years, so newest-first ordering is well
            // defined: U1's role 3 assignment is later than its role 1 assignment.
            foreach (var ur in new object[][] { new object[] { "U1", 1, 2020 }, new object[] { "U1", 3, 2023 }, new object[] { "U2", 3, 2022 }, new object[] { "U3", 2, 2021 }, new object[] { "U3", 4, 2021 } })
                exec("INSERT INTO dbo.MV_USER_ROLE (USER_ID, ROLE_ID, CD_EFF_DT) VALUES (@p0, @p1, @p2)", ur[0], ur[1], new DateTime((int)ur[2], 1, 1));
            exec("INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_URL) VALUES (@p0, @p1)", 7, "/Customer/CustomerSearch");
            // Only role 1 receives the function, so U1, who holds role 1, has it and U2 does not.
            exec("INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID) VALUES (@p0, @p1)", 1, 7);
            // @p1 fills both PASSWORD_EFF_TS and LAST_UPD_TS, so each row's update stamp equals
            // its effective time.
            string sec = "INSERT INTO dbo.MV_USER_SECURITY (USER_ID, PASSWORD_EFF_TS, LAST_UPD_TS, USER_PASSWORD, USER_SECRET_QUESTION, USER_SECRET_ANSWER, SSO_OID) VALUES (@p0, @p1, @p1, @p2, @p3, @p4, @p5)";
            // U1 gets two Base64 rows: the later one must win on reads, and only its SSO id may
            // find the user.
            exec(sec, "U1", new DateTime(2022, 1, 1), b64("old"), "Old?", "no", "oid-old");
            exec(sec, "U1", new DateTime(2024, 1, 1), b64("secret"), "Pet?", "Rex", "oid-1");
            // U2's password and answer are encrypted, while its question is blank; the phase-Y
            // read returns that blank as null.
            exec(sec, "U2", U2Upd, encrypt("pw2"), "", encrypt("blue"), "oid-2");
        }

        private static string b64(string s) => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(s));
        private static string encrypt(string s) => Enc.EncryptData(CelticEncryption.EncryptionType.AES, s, "GENDATATESTCELTICENC", U2Upd);

        private void exec(string sql, params object[] values)
        {
            using DbCommand com = keeper.CreateCommand();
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

        /// <summary>
        /// Closing the kept connection releases the shared memory database.
        /// </summary>
        public void Dispose() => keeper.Dispose();
    }

    public class DaoTests : IClassFixture<DbFixture>
    {
        private readonly MvUserDaoSql users = new MvUserDaoSql();
        private readonly MvUserRoleDaoSql roles = new MvUserRoleDaoSql();
        private readonly MvUserSecurityDaoSql security = new MvUserSecurityDaoSql();

        /// <summary>
        /// Role queries can return a user once for each matching assignment, so tests compare a
        /// sorted set with duplicates removed.
        /// </summary>
        private static string[] distinct(List<string> ids) => ids.Distinct().OrderBy(s => s).ToArray();

        [Fact] // D1
        public void readsAUser()
        {
            var u = users.getMvUserDto("U1");
            // A tuple compares four fields in one assertion; address columns that were never set
            // read back as null.
            Assert.Equal(("Ann", "A", 101, new DateTime(2020, 5, 6, 7, 8, 9)), (u.UserName, u.UserStatusInd, u.AccountNo, u.CreateTs));
            Assert.Null(u.AddrLine1);
            // An unknown id gives a null DTO rather than an exception.
            Assert.Null(users.getMvUserDto("nobody"));
        }

        [Fact] // D2, newest first
        public void listsRoleAssignmentsNewestFirst()
        {
            // U1's role 3 assignment is newer than its role 1 assignment, so it comes first.
            Assert.Equal(new[] { 3, 1 }, roles.getMvUserRoleDtoListByUserId("U1").Select(r => r.RoleId));
            Assert.Empty(roles.getMvUserRoleDtoListByUserId("nobody"));
        }

        [Fact] // D3, highest ROLE_ID of the name, active-only
        public void findsUsersInTheHighestRoleOfAName()
        {
            // Admin resolves to role 3 only, so U3, whose role 2 is also named Admin, is left out;
            // the active-only call below also drops the inactive U2.
            Assert.Equal(new[] { "U1", "U2" }, distinct(roles.getMvUsersInRole("Admin")));
            Assert.Equal(new[] { "U1" }, roles.getMvActiveUsersInRole("Admin"));
            Assert.Empty(roles.getMvUsersInRole("Nobody"));
        }

        [Theory] // D4, multi-select quoting and the blank argument
        [InlineData("Admin, 'Clerk'", "U1,U3")]
        [InlineData("'O''Brien'", "U3")]
        [InlineData("Clerk, 'O''Brien'", "U1,U3")]
        [InlineData(" ", "U1,U3")]
        [InlineData(null, "U1,U3")]
        public void findsActiveUsersInAnyOfSeveralRoles(string roleNames, string expected)
        {
            // Names may be bare or single-quoted, with a doubled quote standing for an apostrophe;
            // a blank or null argument yields the active users U1 and U3, and inactive U2 is never
            // included.
            Assert.Equal(expected.Split(','), distinct(roles.getMvActiveUsersInRoleForMultiSelect(roleNames)));
        }

        [Fact] // D5, newest PASSWORD_EFF_TS, phase N: Base64
        public void readsTheNewestSecurityRowBase64()
        {
            var s = security.getMvUserSecurityDtoByUserId("U1");
            // The newer of U1's two rows is returned, with its Base64 fields decoded.
            Assert.Equal(("secret", "Pet?", "Rex", new DateTime(2024, 1, 1)), (s.UserPassword, s.UserSecretQuestion, s.UserSecretAnswer, s.PasswordEffTs));
            Assert.Null(security.getMvUserSecurityDtoByUserId("nobody"));
        }

        [Fact] // D5, phase Y: decrypted with the secret and LAST_UPD_TS; a blank secret field gives null
        public void decryptsTheSecurityRowInPhaseY()
        {
            // The phase is a static setting, reset to null in finally so later reads fall back to
            // Base64.
            IrpSettings.PasswordEncryptionPhase = "y";
            try
            {
                var s = security.getMvUserSecurityDtoByUserId("U2");
                Assert.Equal(("pw2", "blue", (string)null), (s.UserPassword, s.UserSecretAnswer, s.UserSecretQuestion));
            }
            finally { IrpSettings.PasswordEncryptionPhase = null; }
        }

        [Fact] // D6, one record per role; only the latest security row counts
        public async Task findsSingleSignOnUsersByTheirLatestRow()
        {
            // Surrounding spaces are trimmed before matching; U1 holds two roles, so two records
            // come back, one per role, sharing the user fields.
            var found = await security.GetUsersByPsuidAsync(" oid-1 ");
            Assert.Equal(new[] { "Admin", "Clerk" }, found.Select(r => r.RoleName).OrderBy(n => n));
            Assert.All(found, r => Assert.Equal(("U1", "A", "101", "oid-1"), (r.UserId, r.UserStatusInd, r.AccountNbr, r.SsoOid)));
            // oid-old sits only on U1's older row and only each user's latest row counts, so it
            // finds nothing; an empty id also finds nothing.
            Assert.Empty(await security.GetUsersByPsuidAsync("oid-old"));
            Assert.Empty(await security.GetUsersByPsuidAsync(""));
        }

        [Fact] // D7
        public void tellsWhetherAFunctionIsAssigned()
        {
            Assert.True(security.isFunctionAssignedToUser("U1", "/Customer/CustomerSearch"));
            // Only the exact function URL matches, not a prefix of it.
            Assert.False(security.isFunctionAssignedToUser("U1", "/Customer"));
            // U2 holds no role that is granted the function.
            Assert.False(security.isFunctionAssignedToUser("U2", "/Customer/CustomerSearch"));
        }

        [Fact]
        public void wrapsADbExceptionInAPlainException()
        {
            string kept = BasicDaoSql.ConnectionString;
            // A private memory database has none of the tables, so the DAO's query fails.
            BasicDaoSql.ConnectionString = "Data Source=:memory:";
            try
            {
                // The DAO rethrows the DbException as the inner exception of a plain Exception
                // whose message names the class and method.
                var e = Assert.Throws<Exception>(() => users.getMvUserDto("U1"));
                Assert.IsAssignableFrom<DbException>(e.InnerException);
                Assert.StartsWith("Exception in MvUserDaoSql.getMvUserDto():", e.Message);
            }
            finally { BasicDaoSql.ConnectionString = kept; }
        }
    }
}
