// Stand-in for the ORM's session over the host database: a table is a class, its columns are the
// class's public properties, and @name parameters come from an object's properties.
using Easy4net.Common;
using Easy4net.Extend;
using Easy4net.Factory;
using Easy4net.Helper;
using Easy4net.Utils;
using Easy4net.expression;
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Easy4net.Context
{
    public class Session
    {
        private readonly SqliteConnection connection;
        private readonly object gate = new object();

        public Session(string fileName)
        {
            connection = ConnectionFactory.Open(fileName);
        }

        public void Close()
        {
            lock (gate) connection.Close();
        }

        private SqliteCommand Command(string sql, object param)
        {
            var cmd = connection.CreateCommand();
            cmd.CommandText = SqlMacro.Expand(sql);
            foreach (var parameter in ParamBuilder.From(param))
                cmd.Parameters.Add(parameter);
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
            var columns = TypeMap.Columns(typeof(T)).Select(p => p.Name == "id"
                ? "id INTEGER PRIMARY KEY AUTOINCREMENT"
                : p.Name + " " + TypeMap.ColumnType(p.PropertyType));
            ExcuteSQL(string.Format("create table if not exists {0} ({1})", typeof(T).Name, string.Join(", ", columns)));
        }

        /// <summary>
        /// Creates an index on the given columns of T's table.
        /// </summary>
        public void AddIndex<T>(params string[] columns)
        {
            ExcuteSQL(string.Format("create index if not exists ix_{0}_{1} on {0} ({2})", typeof(T).Name, string.Join("_", columns), string.Join(", ", columns)));
        }

        /// <summary>
        /// Makes the given columns of T's table unique together.
        /// </summary>
        public void AddUnique<T>(params string[] columns)
        {
            ExcuteSQL(string.Format("create unique index if not exists ux_{0}_{1} on {0} ({2})", typeof(T).Name, string.Join("_", columns), string.Join(", ", columns)));
        }

        public int Delete(base_model entity)
        {
            return ExcuteSQL(string.Format("delete from {0} where id = @id", entity.GetType().Name), new { entity.id });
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

        /// <summary>
        /// The first row of the result, or null when there is none.
        /// </summary>
        public DataRow FindRow(string sql, object param = null)
        {
            var table = FindTable(sql, param);
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        public List<T> Find<T>(string sql, object param = null) where T : new()
        {
            return FindTable(sql, param).ToList<T>();
        }

        public int Insert(object entity)
        {
            var columns = TypeMap.Columns(entity.GetType()).Where(p => p.Name != "id").Select(p => p.Name);
            lock (gate)
            {
                using (var cmd = Command(SqlBuilder.Insert(entity.GetType().Name, columns), entity))
                {
                    var id = Convert.ToInt64(cmd.ExecuteScalar());
                    entity.GetType().GetProperty("id")?.SetValue(entity, id, null);
                    return (int)id;
                }
            }
        }

        /// <summary>
        /// Inserts an entity whose id is 0, else updates it.
        /// </summary>
        public int SaveOrUpdate(base_model entity)
        {
            return entity.id == 0 ? Insert(entity) : Update(entity);
        }

        public int Update(object entity)
        {
            var columns = TypeMap.Columns(entity.GetType()).Where(p => p.Name != "id").Select(p => p.Name);
            lock (gate)
            {
                using (var cmd = Command(SqlBuilder.Update(entity.GetType().Name, columns), entity))
                    return cmd.ExecuteNonQuery();
            }
        }
    }
}
