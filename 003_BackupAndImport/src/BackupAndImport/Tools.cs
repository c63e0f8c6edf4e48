/*
 * Collects the paths of files under a directory whose names match an optional case-insensitive
 * regex, descending into subdirectories as far as depth allows; unless throwEx is set, entries or
 * directories that fail are skipped.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace BackupAndImport
{
    class Tools
    {

        /// <summary>
        /// 递归列出路径下匹配正则表达式的文件（性能效率不高）
        /// </summary>
        /// <param name="dir">搜索的路径</param>
        /// <param name="regexPattern">正则表达式</param>
        /// <param name="depth">深度</param>
        /// <param name="throwEx">是否抛出异常</param>
        /// <returns>所有匹配的文件路径</returns>
        public static string[] GetFiles(string dir,
           string regexPattern = null, int depth = 0, bool throwEx = false)
        {
            List<string> r = new List<string>();
            try
            {
                foreach (string f in Directory.GetFileSystemEntries(dir))
                {
                    try
                    {
                        // An entry is a file when its attributes lack the Directory flag; a
                        // failing attribute read only skips this entry.
                        bool isFile = (File.GetAttributes(f)
                            & FileAttributes.Directory) != FileAttributes.Directory;
                        // The pattern is tested on the file name alone, not the full path; a null
                        // pattern accepts every file.
                        if (isFile && (regexPattern == null || Regex.IsMatch(Path.GetFileName(f),
                            regexPattern, RegexOptions.IgnoreCase | RegexOptions.Multiline)))//忽略大小写+多行模式
                        {
                            r.Add(f);
                        }
                        // With depth 0 there is no descent; with 2 there are two nested levels; a
                        // negative depth never reaches 0, so it recurses without limit.
                        if (depth != 0 && !isFile)
                        {
                            r.AddRange(GetFiles(f, regexPattern, depth - 1, throwEx));
                        }
                    }
                    catch
                    {
                        if (throwEx)
                        {
                            throw;
                        }
                    }
                }
            }
            catch
            {
                // Without throwEx, an unreadable top directory yields an empty array.
                if (throwEx)
                {
                    throw;
                }
            }
            return r.ToArray();
        }

    }
}
