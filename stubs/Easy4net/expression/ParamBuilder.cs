// Stand-in for the ORM's parameters: @name from each property of an object.
using Easy4net.DBUtility;
using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Easy4net.expression
{
    public static class ParamBuilder
    {
        public static IEnumerable<SqliteParameter> From(object param)
        {
            if (param == null) return Enumerable.Empty<SqliteParameter>();
            return param.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => new SqliteParameter("@" + p.Name, DbValue.ToDb(p.GetValue(param, null))));
        }
    }
}
