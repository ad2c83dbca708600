/*
 * Provides path helpers that check the disk for files or folders.
 */
using System;
using System.IO;

namespace Polenter.ElvaVia.Utils
{
	public class FileTools
	{
		public string GetShortFilename(string path)
		{
			if (!PathExists(path))
			{ return string.Empty; }

			// If it's a root drive, leave it alone
			string rootPath = Path.GetPathRoot(path);
			if (StringComparer.CurrentCultureIgnoreCase.Compare(rootPath, path) == 0)
			{
				return path;
			}

			// Returns the name without its extension: "C:\Docs\report.txt" gives "report", and a
			// folder named "C:\My.Folder" gives "My".
			return Path.GetFileNameWithoutExtension(path);
		}

		public bool PathExists(string path)
		{
			return File.Exists(path) || Directory.Exists(path);
		}
	}
}
