// Stand-in for the ORM's value conversion between properties and SQLite columns.
using System;
using System.Globalization;

namespace Easy4net.DBUtility
{
    public static class DbValue
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// The value as it is stored: dates as text, enums and flags as integers.
        /// </summary>
        public static object ToDb(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is DateTime d) return d.ToString(DateFormat, CultureInfo.InvariantCulture);
            if (value is bool b) return b ? 1L : 0L;
            if (value is Enum) return Convert.ToInt64(value);
            return value;
        }

        public static object FromDb(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (target.IsEnum) return Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (target == typeof(DateTime))
                return value is DateTime dt ? dt : DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
            if (target == typeof(bool))
                return value is string s ? (s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase)) : Convert.ToInt64(value) != 0;
            if (target == typeof(string)) return Convert.ToString(value, CultureInfo.InvariantCulture);
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
