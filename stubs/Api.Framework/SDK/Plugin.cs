// Stand-in for the host's plug-in base class: the host creates each subclass, calls Start, hands
// it events through SDK, opens its window with ShowForm and calls Stop when it ends.
using Api.Framework.Data;
using Api.Framework.Control;
using System;
using System.Drawing;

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

        public void Sleep(int milliseconds)
        {
            System.Threading.Thread.Sleep(milliseconds);
        }

        public void OnLog(string text)
        {
            Log?.Invoke(this, text);
        }

        public T ReadConfig<T>() where T : new()
        {
            return ConfigStore.Read<T>();
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigAttribute : Attribute
    {
        public string Name { get; set; }
    }
}
