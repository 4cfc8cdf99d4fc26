/*
 * Serves the customer search grid with two queries over dbo.CUSTOMER that share one WHERE clause:
 * a count of the matching rows and a single page of them. Both run through query, which binds the
 * same five parameters every time, reads every row and hands it to a callback, so each caller
 * decides what to collect. getCustomerList turns the grid's sort column and direction into the
 * ROW_NUMBER order and asks for rows start + 1 through start + length.
 */
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using System.Data.Common;

namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// Searches CUSTOMER by account number, parent RIN (exact) and business name (leading text), a
    /// blank criterion matching every row, and pages the result in the order the grid asks for.
    /// </summary>
    public class CustomerDaoSql : BasicDaoSql, CustomerDao
    {
        private static AppLogger logger = new AppLogger(typeof(CustomerDaoSql));
        /// <summary>
        /// Only these names are ever formatted into the SQL text. The requested sort column is
        /// matched against them and is never inserted itself.
        /// </summary>
        private static readonly String[] SORT_COLUMNS = { "CAN", "PARENTRIN", "BUS_NAME" };
        private static String SQL_WHERE = @" WHERE (@CAN = '' OR CAN = @CAN) AND (@PARENTRIN = '' OR PARENTRIN = @PARENTRIN)
          AND BUS_NAME LIKE @BUS_NAME ";
        private static String SQL_COUNT = "SELECT COUNT(*) FROM dbo.CUSTOMER" + SQL_WHERE;
        private static String SQL_PAGE = @"SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY {0}) AS RN, CUSTOMER_ID, CAN, PARENTRIN, BUS_NAME
          FROM dbo.CUSTOMER" + SQL_WHERE + ") PAGED WHERE RN > @START AND RN <= @END ORDER BY RN";

        public int getCustomerCount(String can, String parentRin, String customerName)
        {
            int count = 0;
            // The count text ignores @START and @END, but query binds all five parameters
            // regardless, so zeros are passed for them.
            query(SQL_COUNT, can, parentRin, customerName, 0, 0, rs => count = Convert.ToInt32(rs[0]));
            return count;
        }

        /// <summary>A sort column outside the grid's three falls back to CAN.</summary>
        public List<CustomerDto> getCustomerList(String can, String parentRin, String customerName, String sortColumn, bool descending, int start, int length)
        {
            List<CustomerDto> list = new List<CustomerDto>();
            String column = SORT_COLUMNS.FirstOrDefault(c => StringUtil.equalsIgnoreCase(c, sortColumn)) ?? "CAN";
            // CUSTOMER_ID follows the sort column so that rows with equal values keep one order
            // across pages. A sort of "parentrin" descending gives "PARENTRIN DESC, CUSTOMER_ID".
            String sql = string.Format(SQL_PAGE, column + (descending ? " DESC" : " ASC") + ", CUSTOMER_ID");
            query(sql, can, parentRin, customerName, start, start + length, rs => list.Add(new CustomerDto
            {
                CustomerId = getIntValue(rs, "CUSTOMER_ID"),
                Can = getStringValue(rs, "CAN"),
                ParentRin = getStringValue(rs, "PARENTRIN"),
                BusName = getStringValue(rs, "BUS_NAME")
            }));
            return list;
        }

        private void query(String sql, String can, String parentRin, String customerName, int start, int end, Action<DbDataReader> row)
        {
            logger.debug("Entering CustomerDaoSql.query()");
            DbConnection con = null;
            DbCommand com = null;
            DbDataReader rs = null;
            try
            {
                con = getDatabaseConnection();
                com = CreateDBCommand(con, sql);
                DbParameter[] parameters = CreateDBParameter(com, 5);
                int index = 0;
                PopulateDBParameter(parameters[index++], "CAN", can ?? "");
                PopulateDBParameter(parameters[index++], "PARENTRIN", parentRin ?? "");
                // A null name becomes the bare pattern %, so LIKE then matches every non-null
                // BUS_NAME; any other name matches as a leading prefix.
                PopulateDBParameter(parameters[index++], "BUS_NAME", (customerName ?? "") + "%");
                PopulateDBParameter(parameters[index++], "START", start);
                PopulateDBParameter(parameters[index++], "END", end);
                com.Parameters.AddRange(parameters);
                rs = com.ExecuteReader();
                while (rs.Read()) row(rs);
            }
            catch (DbException e)
            {
                // Only DbException is caught and wrapped with its message. Other exceptions pass
                // through unchanged, and the finally block runs in both cases.
                logger.fatal("Exception in CustomerDaoSql.query():" + e.Message);
                throw new Exception("Exception in CustomerDaoSql.query():" + e.Message, e);
            }
            finally
            {
                if (com != null) com.Dispose();
                if (rs != null) rs.Close();
                if (con != null) con.Close();
            }
        }
    }
}
