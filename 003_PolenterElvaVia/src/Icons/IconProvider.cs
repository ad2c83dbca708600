using System;
using System.Drawing;
using System.IO;
using Microsoft.Win32;

namespace Polenter.FileExtensionTools
{
    /// <summary>
    /// Reads the icon of a file, or the icon registered for a file extension.
    /// </summary>
    public class IconProvider
    {
        public Icon GetIconFromFile(string filename)
        {
            return Icon.ExtractAssociatedIcon(filename);
        }

        /// <summary>
        /// Follows HKEY_CLASSES_ROOT from the extension to its class name and the class's
        /// DefaultIcon, e.g. ".txt" -> "txtfile" -> "C:\Icons\text.ico,0". Returns null when no icon
        /// is registered or its file is missing.
        /// </summary>
        public Icon GetIconFromFileExtension(string extension)
        {
            var className = readDefaultValue(extension);
            if (string.IsNullOrEmpty(className))
            {
                return null;
            }
            var iconLocation = readDefaultValue(className + @"\DefaultIcon");
            if (string.IsNullOrEmpty(iconLocation))
            {
                return null;
            }
            // The icon index after the comma is not used: the file's first icon is taken.
            var iconFile = Environment.ExpandEnvironmentVariables(iconLocation.Split(',')[0].Trim('"', ' '));
            if (!File.Exists(iconFile))
            {
                return null;
            }
            if (string.Equals(Path.GetExtension(iconFile), ".ico", StringComparison.OrdinalIgnoreCase))
            {
                return new Icon(iconFile);
            }
            return Icon.ExtractAssociatedIcon(iconFile);
        }

        private static string readDefaultValue(string keyName)
        {
            if (string.IsNullOrEmpty(keyName))
            {
                return null;
            }
            using (var key = Registry.ClassesRoot.OpenSubKey(keyName))
            {
                return key == null ? null : key.GetValue(string.Empty) as string;
            }
        }
    }
}
