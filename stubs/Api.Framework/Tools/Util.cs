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
        /// A file's path in a folder under the host's folder (made when missing); the folder may be
        /// written with backslashes.
        /// </summary>
        public static string MapFile(string name, string folder)
        {
            return System.IO.Path.Combine(MapPath(folder.Replace('\\', System.IO.Path.DirectorySeparatorChar), true), name);
        }

        /// <summary>
        /// The text of the QR code in an image file, or empty when it holds none.
        /// </summary>
        public static string DecodeQRCode(string path)
        {
            using (var bitmap = new System.Drawing.Bitmap(path))
                return DecodeQRCode(bitmap);
        }

        public static string DecodeQRCode(System.Drawing.Bitmap image)
        {
            var result = new ZXing.BarcodeReader().Decode(image);
            return result == null ? string.Empty : result.Text;
        }

        /// <summary>
        /// One of the choices of a text split by the separator, at random.
        /// </summary>
        public static string FindTKlRandomModifier(string choices, char separator)
        {
            var list = choices.Split(new[] { separator }, System.StringSplitOptions.RemoveEmptyEntries);
            return list.Length == 0 ? string.Empty : list[new System.Random().Next(list.Length)];
        }

        /// <summary>
        /// The text's MD5 as 32 lower-case hex digits.
        /// </summary>
        public static string GetMd5_32byte(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return System.BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text ?? ""))).Replace("-", "").ToLowerInvariant();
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
