using System;
using System.Diagnostics;
using System.IO;

namespace Polenter.ElvaVia.Utils
{
	/// <summary>
	/// Opens files and folders through the shell. Missing paths and launch errors are ignored
	/// without a message.
	/// </summary>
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
					// Do not bother the use with a problem
				}
			}
		}

		public static void OpenFolder(string folderName)
		{
			if (Directory.Exists(folderName))
			{
				try
				{
					// The quotes keep a folder name with spaces as one argument.
					Process.Start("explorer", string.Format("\"{0}\"", folderName));
				}
				catch (Exception)
				{
					// Do not bother the use with a problem
				}
			}
		}
	}
}
