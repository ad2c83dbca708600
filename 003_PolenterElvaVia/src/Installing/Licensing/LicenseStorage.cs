using System;
using System.IO;
using System.Linq;

namespace Polenter.ElvaVia.Installing.Licensing
{
    /// <summary>
    /// License files live in a ElvaVia folder under the machine-wide common application data
    /// folder.
    /// </summary>
    public class LicenseStorage
    {
        /// <summary>
        /// Folder where licenses are stored.
        /// </summary>
        private const string _folderName = @"ElvaVia";

        /// <summary>
        /// Copies the file under its own name. Any failure, including a file of that name already
        /// present or no write access, is swallowed and the license is then not stored.
        /// </summary>
        public void StoreLicense(string filename)
        {
            //See http://support.microsoft.com/kb/307499
            var folderName = getInternalFoldername();
            try
            {
                if (!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                }
                var name = Path.GetFileName(filename);
                var destionatonPath = Path.Combine(folderName, name);
                File.Copy(filename, destionatonPath);
            }
            //Wir wollen schlucken, falls wir in Windows 6.1 oder höher sind und die Datei nicht kopieren können
            //weil wir kein Vista Admin sind.
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes the folder together with every license file in it.
        /// </summary>
        public void PurgeStorage()
        {
            var folderName = getInternalFoldername();
            if(Directory.Exists(folderName))
            {
                Directory.Delete(folderName, true);
            }
        }

        /// <summary>
        /// Returns the first *.keyCF file, else the first *.key file, else an empty string; never
        /// null.
        /// </summary>
        public string GetLocalLicenseFile()
        {
            var folderName = getInternalFoldername();
            if (!Directory.Exists(folderName))
            {
                return string.Empty;
            }
            var files=Directory.GetFiles(folderName, "*.keyCF", SearchOption.TopDirectoryOnly);
            // The *.keyCF results come first, so they win over *.key files.
            files = files.Concat(Directory.GetFiles(folderName, "*.key", SearchOption.TopDirectoryOnly)).ToArray();

            if(files.Length==0)
            {
                return string.Empty;
            }
            return files[0];
        }

        private static string getInternalFoldername()
        {
            var commonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var result = Path.Combine(commonApplicationData, _folderName);
            return result;
        }

    }
}
