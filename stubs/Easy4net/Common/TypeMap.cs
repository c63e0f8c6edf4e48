// Stand-in for the ORM's mapping of entity properties to SQLite columns.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Easy4net.Common
{
    public static class TypeMap
    {
        /// <summary>
        /// The columns of an entity: its public read/write properties of a storable type, id first.
        /// </summary>
        public static IEnumerable<PropertyInfo> Columns(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && ColumnType(p.PropertyType) != null)
                .OrderBy(p => p.Name == "id" ? 0 : 1);
        }

        public static string ColumnType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum || type == typeof(bool) || type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte))
                return "INTEGER";
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
                return "DOUBLE";
            if (type == typeof(string) || type == typeof(DateTime))
                return "TEXT";
            return null;
        }
    }
}
