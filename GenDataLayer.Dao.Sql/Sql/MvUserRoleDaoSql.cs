/*
 * Reads user-to-role assignments from MV_USER_ROLE. One query returns full assignment rows for a
 * single user. The others return only user IDs for one or more roles, joining MV_ROLE on role
 * name, and two of them also require the user to be active in MV_USER. Each public method uses the
 * same sequence: get a connection, create a command, bind parameters, read every row into a list,
 * then dispose the command, close the reader and close the connection in finally. The lists are
 * created before the query runs, so a query with no matches returns an empty list, not null.
 */
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Web;

namespace GenDataLayer.Dao.Sql
{
    public class MvUserRoleDaoSql : BasicDaoSql, MvUserRoleDao
    {
        private static AppLogger logger = new AppLogger(typeof(MvUserRoleDaoSql));
        /// <summary>
        /// CD_EFF_DT DESC puts the most recently effective assignment first in the returned list.
        /// </summary>
        private static String SQL_GET_USER_ROLE_DTO_BY_USERID = @"Select * from dbo.MV_USER_ROLE
            where USER_ID = @USER_ID ORDER BY CD_EFF_DT DESC";

        /// <summary>
        /// If several MV_ROLE rows share the name, MAX picks the highest ROLE_ID, so only users of
        /// that one role are returned. If no role has the name, the subquery yields NULL, no row
        /// matches, and the result is empty. User status is not checked.
        /// </summary>
        private static String SQL_GET_USERS_IN_ROLE = @"Select USER_ID from dbo.MV_USER_ROLE
            where ROLE_ID = (Select MAX(ROLE_ID) from MV_ROLE where ROLE_NAME = @ROLE_NAME)";

        /// <summary>
        /// Same role lookup as SQL_GET_USERS_IN_ROLE, plus an EXISTS test that keeps only users
        /// whose MV_USER row has USER_STATUS_IND = 'A'.
        /// </summary>
        private static String SQL_GET_ACTIVE_USERS_IN_ROLE = @"Select USER_ID from dbo.MV_USER_ROLE UR
               where ROLE_ID = (Select MAX(ROLE_ID) from dbo.MV_ROLE where ROLE_NAME = @ROLE_NAME)
              and exists (select *from dbo.MV_USER where USER_ID=UR.USER_ID and USER_STATUS_IND='A')";

        /**
              * Creates the MvUserRoleDto object from the ResultSet object passed in.  The
              * ResultSet object should already be set to the correct row (via next(), etc)
              * before this method is called.
              *
              * @param dr  the database row which is used to create the dto object.
              * @return a mvUserRoleDto DTO with all of its values set from the resultset.  Returns
              * null if the ResultSet object is null.
              */
        private MvUserRoleDto rsToDto(DbDataReader dr)
        {
            // Every caller passes a reader already advanced by Read(), so the null branch is not
            // hit from this class.
            MvUserRoleDto element = null;
            if (dr != null)
            {
                element = new MvUserRoleDto();
                element.CdEffDt = getDateTimeValue(dr, "CD_EFF_DT");
                element.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                element.CreateUserid = getStringValue(dr, "CREATE_USERID");
                element.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                element.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                element.LocId = getStringValue(dr, "LOC_ID");
                element.RoleId = getIntValue(dr, "ROLE_ID");
                element.UserId = getStringValue(dr, "USER_ID");
                element.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
                element.OfficeId = getStringValue(dr, "OFFICE_ID");
            }
            return element;
        }

        /**
        * @param userId as String
        * @return MvUserRoleDto as List<MvUserRoleDto>
        */
        public List<MvUserRoleDto> getMvUserRoleDtoListByUserId(String userId)
        {
            logger.debug("Entering MvUserRoleDaoSql().getMvUserRoleDtoListByUserId()");
            // Created before the try, so zero matching rows returns an empty list and never null.
            List<MvUserRoleDto> elements = new List<MvUserRoleDto>();
            DbConnection con = null;
            DbCommand com = null;
            DbDataReader rs = null;

            try
            {
                con = getDatabaseConnection();
                com = CreateDBCommand(con, SQL_GET_USER_ROLE_DTO_BY_USERID);
                DbParameter[] parameters = CreateDBParameter(com, 1);
                int index = 0;
                PopulateDBParameter(parameters[index++], "USER_ID", userId);
                com.Parameters.AddRange(parameters);
                rs = com.ExecuteReader();
                // One DTO is added per row, in the CD_EFF_DT DESC order the query returns.
                while (rs.Read())
                {
                    elements.Add(rsToDto(rs));
                }
            }

            catch (DbException e)
            {
                // Only DbException is logged and wrapped; other exceptions propagate unchanged,
                // and the finally block still runs.
                logger.fatal("Exception in MvUserRoleDaoSql().getMvUserRoleDtoListByUserId():" + e);
                throw new Exception("Exception in MvUserRoleDaoSql().List<MvUserRoleDto> getMvUserRoleDtoListByUserId():" + e.Message, e);
            }
            finally
            {
                // Each resource is null-checked because a failure early in the try block leaves
                // later variables null.
                if (com != null) com.Dispose();
                if (rs != null) rs.Close();
                if (con != null) con.Close();
            }

            logger.debug("Exiting MvUserRoleDaoSql().List<MvUserRoleDto> getMvUserRoleDtoListByUserId()");
            return elements;
        }

        /**
         * @param roleName as String
         * @return MV_USER_ROLE.USER_ID as List<String>
         */
        public List<String> getMvUsersInRole(String roleName)
        {
            logger.debug("Entering MvUserRoleDaoSql().getMvUsersInRole()");
            // Collects raw USER_ID values only; no DTO is built for this query.
            List<String> userIds = new List<String>();
            DbConnection con = null;
            DbCommand com = null;
            DbDataReader rs = null;

            try
            {
                con = getDatabaseConnection();
                com = CreateDBCommand(con, SQL_GET_USERS_IN_ROLE);
                DbParameter[] parameters = CreateDBParameter(com, 1);
                int index = 0;
                PopulateDBParameter(parameters[index++], "ROLE_NAME", roleName);
                com.Parameters.AddRange(parameters);
                rs = com.ExecuteReader();
                while (rs.Read())
                {
                    // The column is converted with ToString(), so each entry is the ID's text form
                    // as returned by the reader.
                    userIds.Add(rs["USER_ID"].ToString());
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvUserRoleDaoSql().getMvUsersInRole():" + e);
                throw new Exception("Exception in MvUserRoleDaoSql().List<string> getMvUsersInRole():" + e.Message, e);
            }
            finally
            {
                if (com != null) com.Dispose();
                if (rs != null) rs.Close();
                if (con != null) con.Close();
            }

            logger.debug("Exiting MvUserRoleDaoSql().List<string> getMvUsersInRole()");
            return userIds;
        }

        /**
        * @param roleName as String
        * @return MV_USER_ROLE.USER_ID as List<String>
        */
        public List<String> getMvActiveUsersInRole(String roleName)
        {
            logger.debug("Entering MvUserRoleDaoSql().getMvActiveUsersInRole()");
            // Same flow as getMvUsersInRole; the only difference is the active-status EXISTS
            // filter in SQL_GET_ACTIVE_USERS_IN_ROLE.
            List<String> userIds = new List<String>();
            DbConnection con = null;
            DbCommand com = null;
            DbDataReader rs = null;

            try
            {
                con = getDatabaseConnection();
                com = CreateDBCommand(con, SQL_GET_ACTIVE_USERS_IN_ROLE);
                DbParameter[] parameters = CreateDBParameter(com, 1);
                int index = 0;
                PopulateDBParameter(parameters[index++], "ROLE_NAME", roleName);
                com.Parameters.AddRange(parameters);
                rs = com.ExecuteReader();
                while (rs.Read())
                {
                    userIds.Add(rs["USER_ID"].ToString());
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvUserRoleDaoSql().getMvActiveUsersInRole():" + e);
                throw new Exception("Exception in MvUserRoleDaoSql().List<string> getMvActiveUsersInRole():" + e.Message, e);
            }
            finally
            {
                if (com != null) com.Dispose();
                if (rs != null) rs.Close();
                if (con != null) con.Close();
            }

            logger.debug("Exiting MvUserRoleDaoSql().List<string> getMvActiveUsersInRole()");
            return userIds;
        }

        /**
         * @param roleName as String
         * @return MV_USER_ROLE.USER_ID as List<String>
         */
        public List<String> getMvActiveUsersInRoleForMultiSelect(String roleName)
        {
            // Accepts a comma-separated list of role names and returns active users holding any of
            // them. A blank value applies no role filter at all.
            logger.debug("Entering MvUserRoleDaoSql().getMvActiveUsersInRoleForMultiSelect()");
            List<String> userIds = new List<String>();
            DbConnection con = null;
            DbCommand com = null;
            DbDataReader rs = null;
            // The full statement is assembled below from this base, the optional role condition
            // and the active-status condition.
            String SQL_QUERY = "SELECT USER_ID FROM dbo.MV_USER_ROLE UR";
            try
            {
                // WHERE 1=1 is always true, so the role condition and the EXISTS clause can be
                // appended without checking whether a WHERE already exists.
                String WHERE_COND = " WHERE 1=1 ";
                String[] roleNames = new String[0];
                // When roleName is blank, roleNames stays empty, no role condition is added, and
                // the query returns every active user present in MV_USER_ROLE.
                if (StringUtil.isNotBlank(roleName))
                {
                    // Example: "'Admin', 'Clerk'" splits into "'Admin'" and " 'Clerk'"; the
                    // whitespace and quotes are removed later, when the values are bound.
                    roleNames = roleName.Split(',');
                    String[] paramNames = new String[roleNames.Length];
                    for (int i = 0; i < roleNames.Length; i++)
                    {
                        // One placeholder per name, numbered from 0, so for two names this yields
                        // @ROLE_NAME0 and @ROLE_NAME1.
                        paramNames[i] = "@ROLE_NAME" + i;
                    }
                    WHERE_COND = ConcateSqlQueryUtil.concateSqlQuery(WHERE_COND, "ROLE_ID IN (SELECT ROLE_ID FROM dbo.MV_ROLE WHERE ROLE_NAME IN ({0})) \n");
                    // The {0} left by the condition template is replaced with the joined
                    // placeholders, e.g. "IN (@ROLE_NAME0,@ROLE_NAME1)". Only placeholder names
                    // enter the SQL text; the role values are bound as parameters.
                    WHERE_COND = string.Format(WHERE_COND, string.Join(",", paramNames));
                }

                // Begins with AND, so it must follow WHERE_COND; with a blank roleName the text
                // reads " WHERE 1=1 AND EXISTS (...)".
                String EXISTS_COND = @"AND EXISTS (SELECT * FROM dbo.MV_USER WHERE USER_ID=UR.USER_ID AND USER_STATUS_IND='A')";
                SQL_QUERY = SQL_QUERY + WHERE_COND + EXISTS_COND;

                con = getDatabaseConnection();
                com = CreateDBCommand(con, SQL_QUERY);
                // Parameters are created only when placeholders were added, keeping the parameter
                // count equal to the number of @ROLE_NAMEi in the SQL.
                if (roleNames.Length > 0)
                {
                    DbParameter[] parameters = CreateDBParameter(com, roleNames.Length);
                    for (int i = 0; i < roleNames.Length; i++)
                    {
                        // Each name is trimmed, then its outer single quotes are stripped, then
                        // doubled quotes are collapsed. For example, " 'O''Neil'" becomes
                        // "O'Neil".
                        String name = roleNames[i].Trim().Trim('\'').Replace("''", "'");
                        // The name uses the same index as the placeholder built above, without the
                        // "@", so parameter i fills @ROLE_NAMEi.
                        PopulateDBParameter(parameters[i], "ROLE_NAME" + i, name);
                    }
                    com.Parameters.AddRange(parameters);
                }
                rs = com.ExecuteReader();
                while (rs.Read())
                {
                    // No DISTINCT is applied, so a user holding several of the named roles appears
                    // once per matching MV_USER_ROLE row.
                    userIds.Add(rs["USER_ID"].ToString());
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvUserRoleDaoSql().getMvActiveUsersInRoleForMultiSelect():" + e);
                throw new Exception("Exception in MvUserRoleDaoSql().List<string> getMvActiveUsersInRoleForMultiSelect():" + e.Message, e);
            }
            finally
            {
                if (com != null) com.Dispose();
                if (rs != null) rs.Close();
                if (con != null) con.Close();
            }

            logger.debug("Exiting MvUserRoleDaoSql().List<string> getMvActiveUsersInRoleForMultiSelect()");
            return userIds;
        }
    }
}
