/*
 * Loads one MV_USER row by user ID and maps it into an MvUserDto. The connection, command and
 * parameter helpers and the typed column readers come from BasicDaoSql. getMvUserDto opens a
 * connection, binds the ID, and reads at most one row. It passes that row to rsToDto, which copies
 * each column onto the DTO by name. Every resource is released in a finally block, whether the
 * query succeeds or fails, and database errors are logged and rethrown.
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

namespace GenDataLayer.Dao.Sql
{
    public class MvUserDaoSql : BasicDaoSql, MvUserDao
    {
        /// <summary>
        /// Static, so one logger instance is shared by every MvUserDaoSql object; it is only used
        /// for entry, exit and failure messages.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(MvUserDaoSql));
        private static String SQL_GET_MV_USER = @"Select * from dbo.MV_USER
          where USER_ID = @USER_ID ";

        /// <summary>
        /// Returns the mapped user for userId, or null when no MV_USER row has that ID.
        /// </summary>
        public MvUserDto getMvUserDto(String userId)
        {
            logger.debug("Entering MvUserDaoSql.getMvUserDto()");
            MvUserDto element = null;
            DbConnection con = null;
            DbCommand com = null;
            DbDataReader rs = null;

            try
            {
                // A new connection is obtained per call and closed in the finally block, so no
                // connection state outlives the method.
                con = getDatabaseConnection();
                com = CreateDBCommand(con, SQL_GET_MV_USER);
                // The array is sized to 1 to match the single placeholder in SQL_GET_MV_USER;
                // binding a second parameter would index past its end.
                DbParameter[] parameters = CreateDBParameter(com, 1);
                int index = 0;
                // The name is given without the "@" that the SQL text uses, the same convention
                // every method in these DAOs follows when it binds a placeholder.
                PopulateDBParameter(parameters[index++], "USER_ID", userId);
                com.Parameters.AddRange(parameters);
                rs = com.ExecuteReader();
                // Only the first row is mapped; if Read() returns false, element stays null and
                // that null is returned to the caller.
                if (rs.Read()) element = rsToDto(rs);
            }

            catch (DbException e)
            {
                // Only DbException is caught here; any other exception type reaches the caller
                // unwrapped and is not logged by this method.
                logger.fatal("Exception in MvUserDaoSql.getMvUserDto():" + e.Message);
                // The DbException is kept as the inner exception, so callers can still inspect the
                // original database error.
                throw new Exception("Exception in MvUserDaoSql.getMvUserDto():" + e.Message, e);
            }
            finally
            {
                // Each resource is null-checked because a failure part way through the try block
                // can leave the later variables unassigned.
                if (com != null) com.Dispose();
                if (rs != null) rs.Close();
                if (con != null) con.Close();
            }

            logger.debug("Exiting MvUserDaoSql.getMvUserDto()");
            return element;
        }

        /**
                * Creates the MvUserDto object from the ResultSet object passed in.  The
                * ResultSet object should already be set to the correct row (via next(), etc)
                * before this method is called.
                *
                * @param dr  the database row which is used to create the dto object.
                * @return a mvUserDto DTO with all of its values set from the resultset.  Returns
                * null if the ResultSet object is null.
                */
        private MvUserDto rsToDto(DbDataReader dr)
        {
            // getMvUserDto calls this only after a successful Read(), so dr is non-null there and
            // a DTO is always built on that path.
            MvUserDto element = null;
            if (dr != null)
            {
                element = new MvUserDto();
                // Columns are looked up by name, so the order of columns in SELECT * does not
                // matter, but each name here must exist in MV_USER.
                element.AddrLine1 = getStringValue(dr, "ADDR_LINE1");
                element.AddrLine2 = getStringValue(dr, "ADDR_LINE2");
                element.City = getStringValue(dr, "CITY");
                element.CntyCd = getStringValue(dr, "CNTY_CD");
                element.Cnty = getStringValue(dr, "CNTY");
                element.Country = getStringValue(dr, "COUNTRY");
                // Timestamp and date columns go through getDateTimeValue and count columns through
                // getIntValue, so each DTO property's type must match the helper used to read it.
                element.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                element.CreateUserid = getStringValue(dr, "CREATE_USERID");
                element.DefaultPrinter = getStringValue(dr, "DEFAULT_PRINTER");
                element.Jur = getStringValue(dr, "JUR");
                element.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                element.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                element.PostCd = getStringValue(dr, "POST_CD");
                element.UserBeginDt = getDateTimeValue(dr, "USER_BEGIN_DT");
                element.UserEmail = getStringValue(dr, "USER_EMAIL");
                element.UserEndDt = getDateTimeValue(dr, "USER_END_DT");
                element.UserId = getStringValue(dr, "USER_ID");
                element.UserName = getStringValue(dr, "USER_NAME");
                element.UserPrefer = getStringValue(dr, "USER_PREFER");
                element.UserStatusInd = getStringValue(dr, "USER_STATUS_IND");
                element.UserStatusTs = getDateTimeValue(dr, "USER_STATUS_TS");
                element.UserType = getStringValue(dr, "USER_TYPE");
                element.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
                element.UserLanguagePreference = getStringValue(dr, "USER_LANG_PREF");
                element.LoginAttemptCount = getIntValue(dr, "LOGIN_ATTEMPT_COUNT");
                element.ReportingServiceId = getStringValue(dr, "REPORTING_SRVC_ID");
                element.MainframeUserId = getStringValue(dr, "MAINFRAME_USERID");
                element.OfficeId = getStringValue(dr, "OFFICE_ID");
                element.IsFirstLoginInd = getStringValue(dr, "IS_FIRST_LOGIN_IND");
                // ACCOUNT_NBR is read as an integer here.
                element.AccountNo = getIntValue(dr, "ACCOUNT_NBR");
                element.UserExistsF = getStringValue(dr, "USER_EXISTS_F");
                element.PermitIssue = getStringValue(dr, "PERM_ISSUE_LOC_ID");
                element.DefaultLocation = getStringValue(dr, "DEFAULT_LOC_ID");
                element.User_Profile_Image = getStringValue(dr, "USER_PROFILE_IMAGE");
            }
            return element;
        }

    }
}
