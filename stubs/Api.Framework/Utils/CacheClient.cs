// Stand-in for the host's cache.
using System;
using System.Collections.Generic;

namespace Api.Framework.Utils
{
    /// <summary>
    /// A host-wide cache; each entry lives the given number of minutes.
    /// </summary>
    public class CacheClient
    {
        private readonly Dictionary<string, KeyValuePair<DateTime, object>> items = new Dictionary<string, KeyValuePair<DateTime, object>>();

        public T Get<T>(string key) where T : class
        {
            lock (items)
            {
                KeyValuePair<DateTime, object> item;
                if (!items.TryGetValue(key, out item)) return null;
                if (item.Key < DateTime.Now) { items.Remove(key); return null; }
                return item.Value as T;
            }
        }

        public void Set(string key, object value, int minutes)
        {
            lock (items) items[key] = new KeyValuePair<DateTime, object>(DateTime.Now.AddMinutes(minutes), value);
        }

        public void Remove(string key)
        {
            lock (items) items.Remove(key);
        }
    }
}
