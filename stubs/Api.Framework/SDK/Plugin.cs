// Stand-in for the host's plug-in base class: the host creates each subclass, calls Start, hands
// it events through SDK, opens its window with ShowForm and calls Stop when it ends.
using Api.Framework.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Drawing;
using System.Linq;

namespace Api.Framework.SDK
{
    public abstract class Plugin
    {
        /// <summary>
        /// Raised for each log line of a plug-in; the host prints it with the plug-in's name.
        /// </summary>
        public static event Action<Plugin, string> Log;

        public Image Logo { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
        public SDKClient SDK { get; } = new SDKClient();

        public virtual void Start() { }
        public virtual void ShowForm() { }
        public virtual void Stop() { }

        public void OnLog(string text)
        {
            Log?.Invoke(this, text);
        }

        public T ReadConfig<T>() where T : new()
        {
            return ConfigStore.Read<T>();
        }
    }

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

    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigAttribute : Attribute
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// The events the host raises on a started plug-in.
    /// </summary>
    public class SDKClient
    {
        public event EventHandler<ReciveIMEvent> ReciveIMEvent;

        public void OnReciveIMEvent(object sender, ReciveIMEvent e)
        {
            if (ReciveIMEvent == null) return;
            foreach (EventHandler<ReciveIMEvent> handler in ReciveIMEvent.GetInvocationList())
            {
                if (e.Cancel) return;
                handler(sender, e);
            }
        }
    }
}
