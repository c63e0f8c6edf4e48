// Stand-in for the ORM's mapping of result rows to entities: columns to properties by name,
// case-insensitively.
using Easy4net.Common;
using Easy4net.DBUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Easy4net.Extend
{
    public static class DataTableExtend
    {
        public static List<T> ToList<T>(this DataTable table) where T : new()
        {
            var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite).ToList();
            var list = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                var item = new T();
                foreach (DataColumn column in table.Columns)
                {
                    var prop = props.FirstOrDefault(p => string.Equals(p.Name, column.ColumnName, StringComparison.OrdinalIgnoreCase));
                    if (prop != null && TypeMap.ColumnType(prop.PropertyType) != null)
                        prop.SetValue(item, DbValue.FromDb(row[column], prop.PropertyType), null);
                }
                list.Add(item);
            }
            return list;
        }
    }
}
