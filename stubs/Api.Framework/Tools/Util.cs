// Stand-in for the host's helpers.
using Api.Framework.Data;

namespace Api.Framework.Tools
{
    public static class Util
    {
        /// <summary>
        /// Stores a config under its ConfigAttribute name.
        /// </summary>
        public static void Save(object config)
        {
            ConfigStore.Save(config);
        }
    }
}
