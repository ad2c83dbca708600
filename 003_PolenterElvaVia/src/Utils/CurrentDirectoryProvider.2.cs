/*
 * Returns the folder of the assembly that holds this code, not the process's working directory.
 */
using System.IO;
using System.Reflection;

namespace Polenter.ElvaVia.Utils
{
	public static class CurrentDirectoryProvider
	{
		public static string GetCurrentFolder()
		{
			string currentFilename = Assembly.GetExecutingAssembly().Location;
			return Path.GetDirectoryName(currentFilename);
		}
	}
}
