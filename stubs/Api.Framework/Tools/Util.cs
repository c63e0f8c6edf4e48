// Stand-in for the host's helpers.
using Api.Framework.Data;

namespace Api.Framework.Tools
{
    public static class Util
    {
        /// <summary>
        /// The path under the host's folder; createDirectory makes the folder when it is missing.
        /// </summary>
        public static string MapPath(string path, bool createDirectory = false)
        {
            var full = System.IO.Path.Combine(ApiClient.HostFolder, path);
            if (createDirectory) System.IO.Directory.CreateDirectory(full);
            return full;
        }

        /// <summary>
        /// Stores a config under its ConfigAttribute name.
        /// </summary>
        public static void Save(object config)
        {
            ConfigStore.Save(config);
        }
    }
}
