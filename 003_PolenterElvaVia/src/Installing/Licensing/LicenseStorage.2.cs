/*
 * Keeps license files in an ElvaVia folder under the common application data folder. A license can
 * be copied in, the first .key file can be looked up, and the whole folder can be deleted.
 */
using System;
using System.IO;

namespace Polenter.ElvaVia.Installing.Licensing
{
	public class LicenseStorage
	{
		private const string _folderName = "ElvaVia";

		public void StoreLicense(string filename)
		{
			string folder = getInternalFoldername();

			try
			{
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}

				string localFilename = Path.GetFileName(filename);
				string fullLocalFilename = Path.Combine(folder, localFilename);
				// Copy does not overwrite, so an existing file with the same name stays. That
				// error, and any other here, is swallowed without a trace.
				File.Copy(filename, fullLocalFilename);
			}
			catch (Exception)
			{
				// Do nothing
			}
		}

		public void PurgeStorage()
		{
			string path = getInternalFoldername();
			if (Directory.Exists(path))
			{
				Directory.Delete(path, true);
			}
		}

		public string GetLocalLicenseFile()
		{
			string folder = getInternalFoldername();

			if (!Directory.Exists(folder))
			{
				return string.Empty;
			}

			// Returns an empty string when the folder or a top-level .key file is missing. With
			// several .key files, it returns whichever one GetFiles lists first.
			string[] files = Directory.GetFiles(folder, "*.key", SearchOption.TopDirectoryOnly);
			if (files.Length == 0)
			{
				return string.Empty;
			}

			return files[0];
		}

		private static string getInternalFoldername()
		{
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			folder = Path.Combine(folder, _folderName);
			return folder;
		}
	}
}
