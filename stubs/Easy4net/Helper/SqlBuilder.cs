// Stand-in for the ORM's SQL text for an entity's row.
using System.Collections.Generic;
using System.Linq;

namespace Easy4net.Helper
{
    public static class SqlBuilder
    {
        public static string Insert(string table, IEnumerable<string> columns)
        {
            return string.Format("insert into {0} ({1}) values ({2}); select last_insert_rowid();", table, string.Join(", ", columns), string.Join(", ", columns.Select(c => "@" + c)));
        }

        public static string Update(string table, IEnumerable<string> columns)
        {
            return string.Format("update {0} set {1} where id = @id", table, string.Join(", ", columns.Select(c => c + " = @" + c)));
        }
    }
}
