// Stand-in for the ORM's session over the host database: a table is a class, its columns are the
// class's public properties, and @name parameters come from an object's properties.
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Easy4net.Context
{
    public class Session
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private readonly SqliteConnection connection;
        private readonly object gate = new object();

        public string FileName { get; }

        public Session(string fileName)
        {
            FileName = fileName;
            connection = new SqliteConnection("Data Source=" + fileName + ";Version=3;");
            connection.Open();
        }

        public void Close()
        {
            lock (gate) connection.Close();
        }

        private static IEnumerable<PropertyInfo> Columns(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && ColumnType(p.PropertyType) != null)
                .OrderBy(p => p.Name == "id" ? 0 : 1);
        }

        private static string ColumnType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum || type == typeof(bool) || type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte))
                return "INTEGER";
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
                return "REAL";
            if (type == typeof(string) || type == typeof(DateTime))
                return "TEXT";
            return null;
        }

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

        private static object FromDb(object value, Type type)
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

        private SqliteCommand Command(string sql, object param)
        {
            var cmd = connection.CreateCommand();
            cmd.CommandText = sql.Replace("[随机排序]", "order by random()");
            if (param != null)
            {
                foreach (var p in param.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    cmd.Parameters.Add(new SqliteParameter("@" + p.Name, ToDb(p.GetValue(param, null))));
            }
            return cmd;
        }

        public bool TableExist<T>()
        {
            return TableExist(typeof(T).Name);
        }

        public bool TableExist(string name)
        {
            lock (gate)
            {
                using (var cmd = Command("select count(*) from sqlite_master where type = 'table' and name = @name", new { name }))
                    return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
            }
        }

        public void CreateTable<T>()
        {
            var columns = Columns(typeof(T)).Select(p => p.Name == "id"
                ? "id INTEGER PRIMARY KEY AUTOINCREMENT"
                : p.Name + " " + ColumnType(p.PropertyType));
            ExcuteSQL(string.Format("create table if not exists {0} ({1})", typeof(T).Name, string.Join(", ", columns)));
        }

        public int ExcuteSQL(string sql, object param = null)
        {
            lock (gate)
            {
                using (var cmd = Command(sql, param))
                    return cmd.ExecuteNonQuery();
            }
        }

        public DataTable FindTable(string sql, object param = null)
        {
            lock (gate)
            {
                using (var cmd = Command(sql, param))
                using (var reader = cmd.ExecuteReader())
                {
                    var table = new DataTable();
                    for (int i = 0; i < reader.FieldCount; i++)
                        table.Columns.Add(reader.GetName(i), typeof(object));
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        for (int i = 0; i < reader.FieldCount; i++)
                            values[i] = reader.IsDBNull(i) ? DBNull.Value : reader.GetValue(i);
                        table.Rows.Add(values);
                    }
                    return table;
                }
            }
        }

        public List<T> Find<T>(string sql, object param = null) where T : new()
        {
            var table = FindTable(sql, param);
            var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite).ToList();
            var list = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                var item = new T();
                foreach (DataColumn column in table.Columns)
                {
                    var prop = props.FirstOrDefault(p => string.Equals(p.Name, column.ColumnName, StringComparison.OrdinalIgnoreCase));
                    if (prop != null && ColumnType(prop.PropertyType) != null)
                        prop.SetValue(item, FromDb(row[column], prop.PropertyType), null);
                }
                list.Add(item);
            }
            return list;
        }

        public int Insert(object entity)
        {
            var columns = Columns(entity.GetType()).Where(p => p.Name != "id").ToList();
            lock (gate)
            {
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = string.Format("insert into {0} ({1}) values ({2}); select last_insert_rowid();",
                        entity.GetType().Name, string.Join(", ", columns.Select(p => p.Name)), string.Join(", ", columns.Select(p => "@" + p.Name)));
                    foreach (var p in columns)
                        cmd.Parameters.Add(new SqliteParameter("@" + p.Name, ToDb(p.GetValue(entity, null))));
                    var id = Convert.ToInt64(cmd.ExecuteScalar());
                    entity.GetType().GetProperty("id")?.SetValue(entity, id, null);
                    return (int)id;
                }
            }
        }

        public int Update(object entity)
        {
            var columns = Columns(entity.GetType()).Where(p => p.Name != "id").ToList();
            lock (gate)
            {
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = string.Format("update {0} set {1} where id = @id",
                        entity.GetType().Name, string.Join(", ", columns.Select(p => p.Name + " = @" + p.Name)));
                    foreach (var p in columns)
                        cmd.Parameters.Add(new SqliteParameter("@" + p.Name, ToDb(p.GetValue(entity, null))));
                    cmd.Parameters.Add(new SqliteParameter("@id", entity.GetType().GetProperty("id").GetValue(entity, null)));
                    return cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
