namespace GenUtil.Util
{
    public static class ConcateSqlQueryUtil
    {
        /// <summary>
        /// Appends a condition to a WHERE clause: " WHERE " + cond when the clause is still empty,
        /// else clause + " AND " + cond. The condition is kept verbatim.
        /// </summary>
        public static string concateSqlQuery(string existing, string cond)
        {
            return string.IsNullOrEmpty(existing) ? " WHERE " + cond : existing + " AND " + cond;
        }
    }
}
