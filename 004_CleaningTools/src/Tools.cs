/*
 * Empties a directory by deleting each direct entry, with subdirectories removed recursively,
 * while the directory itself is kept.
 */
using System;
using System.IO;

namespace CleaningTools
{
    public class Tools
    {
        public void DelectDir(string srcPath)
        {
            // If the directory is missing or cannot be listed, the error is swallowed here and the
            // method returns silently.
            try
            {
                DirectoryInfo dir = new DirectoryInfo(srcPath);
                FileSystemInfo[] fileinfo = dir.GetFileSystemInfos();

                foreach (FileSystemInfo fi in fileinfo)
                {
                    // This catch covers one entry, so an entry that fails to delete is skipped and
                    // the loop goes on to the rest.
                    try
                    {
                        if (fi is DirectoryInfo)
                        {
                            DirectoryInfo dire = new DirectoryInfo(fi.FullName);
                            // Passing true removes the contents too; without it a non-empty
                            // subdirectory would throw.
                            dire.Delete(true);
                        }
                        else
                        {
                            File.Delete(fi.FullName);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch
            {

            }
        }

    }
}
