// Stand-in for the ORM's SQL macros, written the same for every database.
namespace Easy4net.Utils
{
    public static class SqlMacro
    {
        /// <summary>
        /// [随机排序] becomes SQLite's random order.
        /// </summary>
        public static string Expand(string sql)
        {
            return sql.Replace("[随机排序]", "order by random()");
        }
    }
}
