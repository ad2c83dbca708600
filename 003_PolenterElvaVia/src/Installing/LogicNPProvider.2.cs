/*
 * Returns the full paths of the registration tool and the two extension DLLs. Each path joins this
 * assembly's folder with a fixed filename, so these files must sit next to the assembly.
 */
using System.IO;
using Polenter.ElvaVia.Utils;

namespace Polenter.ElvaVia.Installing
{
	public static class LogicNPProvider
	{
		private const string _registerExtensionApp = "RegisterExtensionDotNet20.exe";
		private const string _shellExtensionsDll = "LogicNP.EZShellExtensions.dll";
		private const string _namespaceExtensionsDll = "LogicNP.EZNamespaceExtensions.dll";

		public static string GetRegisterExtensionAppFilename()
		{
			string currentFolder = getCurrentFolder();
			
			return Path.Combine(currentFolder, _registerExtensionApp);
		}

		public static string GetShellExtensionsDllFilename()
		{
			string currentFolder = getCurrentFolder();
			
			return Path.Combine(currentFolder, _shellExtensionsDll);
		}

		public static string GetNamespaceExtensionsDllFilename()
		{
			string currentFolder = getCurrentFolder();
			
			return Path.Combine(currentFolder, _namespaceExtensionsDll);
		}

		/// <summary>
		/// CurrentDirectoryProvider returns the assembly's folder, so the result does not change
		/// with the process's working directory.
		/// </summary>
		private static string getCurrentFolder()
		{
			return CurrentDirectoryProvider.GetCurrentFolder();
		}
	}
}
