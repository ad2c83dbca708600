/*
 * Runs the registration tool for the namespace extension, using the same shell extensions DLL as
 * the context menu commands.
 */
using System.IO;
using Polenter.ElvaVia.Installing.Commands;

namespace Polenter.ElvaVia.Installing.Namespaces
{
	public abstract class NamespaceCommandBase : CommandBase
	{
		private const string _namespaceExtension = "Polenter.ComboBoxFavoritesExtension.dll";

		private static string getNamespaceExtensionFilename()
		{
			return Path.Combine(GetCurrentPath(), _namespaceExtension);
		}

		protected static void StartRegisterTool(string parameter)
		{
			string runFile = LogicNPProvider.GetRegisterExtensionAppFilename();
			string extensionDll = LogicNPProvider.GetShellExtensionsDllFilename();
			string namespaceExtension = getNamespaceExtensionFilename();

			// Builds arguments such as: -u "<folder>\LogicNP.EZShellExtensions.dll"
			// "<folder>\Polenter.ComboBoxFavoritesExtension.dll".
			string args = string.Format("{0} \"{1}\" \"{2}\"", parameter, extensionDll, namespaceExtension);
			InstallProcessInvoker.StartProcess(runFile, args);
		}
	}
}
