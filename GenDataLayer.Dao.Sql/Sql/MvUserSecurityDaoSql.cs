/*
 * Reads user security data. It fetches a user's latest MV_USER_SECURITY row, finds users and their
 * roles by SSO object ID, and checks whether any of a user's roles grants a function identified by
 * URL. rsToDto turns stored password and secret fields into plain values. It chooses AppUtil
 * decryption or Base64 decoding based on the IrpSettings.PasswordEncryptionPhase setting. Every
 * query follows the base-class pattern of connection, command, bound parameters and reader, with
 * cleanup in finally.
 */
using GenDataLayer.Dao;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Web;
using System.Threading.Tasks;

namespace GenDataLayer.Dao.Sql
{
    public class MvUserSecurityDaoSql : BasicDaoSql, MvUserSecurityDao
    {
        private static AppLogger logger = new AppLogger(typeof(MvUserSecurityDaoSql));

        private static String SQL_GET_USERS_BY_PSUID =
            @"SELECT MU.USER_ID,
                                               MU.USER_STATUS_IND,
                                               US.SSO_OID,
                                               MU.ACCOUNT_NBR,
                                               MR.ROLE_NAME
                                        FROM dbo.MV_USER MU
                                        INNER JOIN dbo.MV_USER_ROLE UR
                                            ON UR.USER_ID = MU.USER_ID
                                        INNER JOIN dbo.MV_ROLE MR
                                            ON MR.ROLE_ID = UR.ROLE_ID
                                        INNER JOIN (
                                            SELECT SSO_OID, USER_ID
                                            FROM (
                                                SELECT US.*,
                                                       ROW_NUMBER() OVER (
                                                           PARTITION BY USER_ID
                                                           ORDER BY LAST_UPD_TS DESC
                                                       ) AS RN
                                                FROM dbo.MV_USER_SECURITY US
                                            ) X
                                            WHERE RN = 1
                                        ) US
                                            ON MU.USER_ID = US.USER_ID
                                        WHERE MU.USER_TYPE = 'W'
                                          AND US.SSO_OID = @P0";

        /// <summary>
        /// TOP 1 with PASSWORD_EFF_TS DESC returns only the security row with the newest password
        /// effective time.
        /// </summary>
        private static String SQL_GET_DTO_BY_USERID = @"SELECT TOP 1 * FROM dbo.MV_USER_SECURITY
            WHERE USER_ID = @USER_ID ORDER BY PASSWORD_EFF_TS DESC";

        /// <summary>
        /// Counts links from the user's roles through MV_ROLE_FUNCTION to the CD_FUNCTION whose
        /// FUNCTION_URL matches. Any count above zero means at least one of the user's roles grants
        /// the function.
        /// </summary>
        private static String SQL_IS_FUNCTION_ASSIGNED_TO_USER = @"  SELECT Count(1) AS TOTAL_COUNT
                                                                    FROM   dbo.MV_USER_ROLE USER_ROLE,
                                                                           dbo.MV_ROLE_FUNCTION ROLE_FUNCTION,
                                                                           dbo.CD_FUNCTION FUNC
                                                                    WHERE  USER_ROLE.ROLE_ID = ROLE_FUNCTION.ROLE_ID
                                                                            AND FUNC.FUNCTION_ID = ROLE_FUNCTION.FUNCTION_ID
                                                                            AND FUNC.FUNCTION_URL = @FUNCTION_URL
                                                                            AND USER_ROLE.USER_ID = @USER_ID";

        /**
              * Creates the MvUserSecurityDto object from the ResultSet object passed in.  The
              * ResultSet object should already be set to the correct row (via next(), etc)
              * before this method is called.
              *
              * @param dr  the database row which is used to create the dto object.
              * @return a mvUserSecurityDto DTO with all of its values set from the resultset.  Returns
              * null if the ResultSet object is null.
              */
        private MvUserSecurityDto rsToDto(DbDataReader dr)
        {
            // Both callers pass a reader that has already returned true from Read(), so a DTO is
            // always built.
            MvUserSecurityDto element = null;
            if (dr != null)
            {
                element = new MvUserSecurityDto();
                element.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                element.CreateUserid = getStringValue(dr, "CREATE_USERID");
                // LastUpdTs must be set before the branch below, because the decryption calls take
                // element.LastUpdTs as an argument.
                element.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                element.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                element.PasswordEffTs = getDateTimeValue(dr, "PASSWORD_EFF_TS");
                element.PasswordExpDt = getDateTimeValue(dr, "PASSWORD_EXP_DT");
                element.PasswordResetReqF = getStringValue(dr, "PASSWORD_RESET_REQ_F");
                element.UserId = getStringValue(dr, "USER_ID");
                // The comparison ignores case, so "y" also selects the decryption path; any other
                // value, including null or empty, falls to the Base64 path.
                if (StringUtil.equalsIgnoreCase(IrpSettings.PasswordEncryptionPhase, "Y"))
                {
                    element.UserPassword = AppUtil.getPasswordDecrypted(getStringValue(dr, "USER_PASSWORD"), element.LastUpdTs, UtilSettings.EnvironmentVariableForUserCredentials);
                    // The secret answer and question are decrypted only when the stored value is
                    // non-blank; otherwise they become null rather than being passed to the
                    // decryptor.
                    element.UserSecretAnswer = StringUtil.isNotBlank(getStringValue(dr, "USER_SECRET_ANSWER")) ? AppUtil.getPasswordDecrypted(getStringValue(dr, "USER_SECRET_ANSWER"), element.LastUpdTs, UtilSettings.EnvironmentVariableForUserCredentials) : null;
                    element.UserSecretQuestion = StringUtil.isNotBlank(getStringValue(dr, "USER_SECRET_QUESTION")) ? AppUtil.getPasswordDecrypted(getStringValue(dr, "USER_SECRET_QUESTION"), element.LastUpdTs, UtilSettings.EnvironmentVariableForUserCredentials) : null;
                }
                else
                {
                    // On this path only the password is decoded; the secret question and answer
                    // are returned as stored.
                    element.UserPassword = new Base64Decoder().GetDecoded(getStringValue(dr, "USER_PASSWORD"));
                    element.UserSecretAnswer = getStringValue(dr, "USER_SECRET_ANSWER");
                    element.UserSecretQuestion = getStringValue(dr, "USER_SECRET_QUESTION");
                }
                element.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
                element.OfficeId = getStringValue(dr, "OFFICE_ID");
            }
            return element;
        }

        /**
       * @param userId as String
       * @return MvUserSecurityDto as MvUserSecurityDto
       */
        public MvUserSecurityDto getMvUserSecurityDtoByUserId(String userId)
        {
            logger.debug("Entering MvUserSecurityDaoSql().getMvUserSecurityDtoByUserId()");
            // Stays null when the user has no security row.
            MvUserSecurityDto element = null;
            DbConnection con = null;
            DbCommand com = null;
            DbDataReader rs = null;

            try
            {
                con = getDatabaseConnection();
                com = CreateDBCommand(con, SQL_GET_DTO_BY_USERID);
                DbParameter[] parameters = CreateDBParameter(com, 1);
                int index = 0;
                PopulateDBParameter(parameters[index++], "USER_ID", userId);
                com.Parameters.AddRange(parameters);
                rs = com.ExecuteReader();
                // The query already limits the result to one row, so a single Read() is enough.
                if (rs.Read())
                {
                    element = rsToDto(rs);
                }
            }

            catch (DbException e)
            {
                logger.fatal("Exception in MvUserSecurityDaoSql().getMvUserSecurityDtoByUserId():" + e);
                throw new Exception("Exception in MvUserSecurityDaoSql().getMvUserSecurityDtoByUserId():" + e.Message, e);
            }
            finally
            {
                if (com != null) com.Dispose();
                if (rs != null) rs.Close();
                if (con != null) con.Close();
            }

            logger.debug("Exiting MvUserSecurityDaoSql().getMvUserSecurityDtoByUserId()");
            return element;
        }

        /// <summary>
        /// All work runs synchronously on the calling thread; the returned task is already
        /// completed when the method returns.
        /// </summary>
        public Task<IReadOnlyList<PsuidUserRecord>> GetUsersByPsuidAsync(string psuid)
        {
            logger.debug("Entering MvUserSecurityDaoSql.GetUsersByPsuidAsync()");

            // A null, empty or whitespace psuid returns an empty list without opening a
            // connection.
            if (string.IsNullOrWhiteSpace(psuid))
                return Task.FromResult<IReadOnlyList<PsuidUserRecord>>(Array.Empty<PsuidUserRecord>());

            var list = new List<PsuidUserRecord>();
            DbConnection con = null;
            DbCommand com = null;
            DbDataReader rs = null;

            try
            {
                con = getDatabaseConnection();
                com = CreateDBCommand(con, SQL_GET_USERS_BY_PSUID);
                var parameters = CreateDBParameter(com, 1);
                // The value is trimmed before binding, so surrounding spaces in psuid do not stop
                // a match on SSO_OID.
                PopulateDBParameter(parameters[0], "P0", psuid.Trim());
                com.Parameters.AddRange(parameters);
                rs = com.ExecuteReader();
                while (rs.Read())
                {
                    // One record per result row. A user with three roles therefore yields three
                    // records that share UserId, SsoOid and AccountNbr and differ in RoleName.
                    list.Add(new PsuidUserRecord
                    {
                        UserId = getStringValue(rs, "USER_ID"),
                        UserStatusInd = getStringValue(rs, "USER_STATUS_IND"),
                        SsoOid = getStringValue(rs, "SSO_OID"),
                        AccountNbr = getStringValue(rs, "ACCOUNT_NBR"),
                        RoleName = getStringValue(rs, "ROLE_NAME")
                    });
                }

            }
            catch (Exception e)
            {
                // Unlike getMvUserSecurityDtoByUserId, this catches every exception type, not only
                // DbException, and wraps it with the original as the inner exception.
                logger.fatal("Exception in MvUserSecurityDaoSql.GetUsersByPsuidAsync():" + e.Message, e);
                throw new Exception("Exception in MvUserSecurityDaoSql.GetUsersByPsuidAsync():" + e.Message, e);
            }
            finally
            {
                if (com != null) com.Dispose();
                if (rs != null) rs.Close();
                if (con != null) con.Close();
            }

            logger.debug("Exiting MvUserSecurityDaoSql.GetUsersByPsuidAsync()");
            return Task.FromResult<IReadOnlyList<PsuidUserRecord>>(list);
        }

        /// <summary>
        /// Returns true when at least one of userId's roles is linked to the function whose URL
        /// equals functionUrl.
        /// </summary>
        public bool isFunctionAssignedToUser(String userId, String functionUrl)
        {
            logger.debug("Entering MvUserSecurityDaoSql().isFunctionAssignedToUser()");
            bool element = false;
            DbConnection con = null;
            DbCommand com = null;
            DbDataReader rs = null;

            try
            {
                con = getDatabaseConnection();
                com = CreateDBCommand(con, SQL_IS_FUNCTION_ASSIGNED_TO_USER);
                // Two parameters, bound in the same order as they are populated: USER_ID first,
                // then FUNCTION_URL.
                DbParameter[] parameters = CreateDBParameter(com, 2);
                int index = 0;
                PopulateDBParameter(parameters[index++], "USER_ID", userId);
                PopulateDBParameter(parameters[index++], "FUNCTION_URL", functionUrl);
                com.Parameters.AddRange(parameters);
                rs = com.ExecuteReader();
                // COUNT without GROUP BY always returns exactly one row, so this loop runs once. A
                // zero count leaves element false.
                while (rs.Read())
                {
                    element = getIntValue(rs, "TOTAL_COUNT") > 0;
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and rethrown wrapped, with the original as the inner
                // exception; element is not returned in that case.
                logger.fatal("Exception in MvUserSecurityDaoSql().isFunctionAssignedToUser():" + e);
                throw new Exception("Exception in MvUserSecurityDaoSql().isFunctionAssignedToUser():" + e.Message, e);
            }
            finally
            {
                if (com != null) com.Dispose();
                if (rs != null) rs.Close();
                if (con != null) con.Close();
            }

            logger.debug("Exiting MvUserSecurityDaoSql().isFunctionAssignedToUser()");
            return element;
        }
    }
}
