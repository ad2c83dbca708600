/*
 * Opens files with their associated program and folders in Explorer; missing paths are ignored and
 * failures to start are swallowed silently.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Polenter.ElvaVia.Utils
{
    public static class ProcessStarter
    {
        public static void OpenFile(string filename)
        {
            if (File.Exists(filename))
            {
                try
                {
                    Process.Start(filename);
                }
                catch (Exception)
                {
                }
            }
        }

        public static void OpenFolder(string folderName)
        {
            if (Directory.Exists(folderName))
            {
                try
                {
                    // The folder is passed in quotes, so a path such as C:\My Files stays one
                    // argument.
                    Process.Start("explorer", string.Format("\"{0}\"",folderName));
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
