// Stand-in for the host's settings store.
using Api.Framework.Model;
using Api.Framework.SDK;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Linq;

namespace Api.Framework.Data
{
    /// <summary>
    /// Each config is kept as JSON in the host table fl_config under its ConfigAttribute name; one
    /// never saved is new T().
    /// </summary>
    public static class ConfigStore
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Converters = { new StringEnumConverter() },
        };

        public static string NameOf(Type type)
        {
            var attr = (ConfigAttribute)Attribute.GetCustomAttribute(type, typeof(ConfigAttribute));
            return attr?.Name ?? type.FullName;
        }

        public static T Read<T>() where T : new()
        {
            var row = ApiClient.GetSession().Find<fl_config>("select * from fl_config where name = @name", new { name = NameOf(typeof(T)) }).FirstOrDefault();
            if (row != null) return JsonConvert.DeserializeObject<T>(row.value, settings);
            // The defaults are stored at once, so that the row can be edited like any other.
            var config = new T();
            Save(config);
            return config;
        }

        public static void Save(object config)
        {
            var session = ApiClient.GetSession();
            var name = NameOf(config.GetType());
            var row = session.Find<fl_config>("select * from fl_config where name = @name", new { name }).FirstOrDefault() ?? new fl_config { name = name };
            row.value = JsonConvert.SerializeObject(config, settings);
            if (row.id == 0) session.Insert(row); else session.Update(row);
        }
    }
}
