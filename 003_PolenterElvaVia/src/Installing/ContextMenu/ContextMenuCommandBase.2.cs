/*
 * Runs the registration tool for the context menu extension, with both DLL paths resolved in this
 * assembly's folder.
 */
using System.IO;
using Polenter.ElvaVia.Installing.Commands;

namespace Polenter.ElvaVia.Installing.ContextMenu
{
	public abstract class ContextMenuCommandBase : CommandBase
	{
		private const string _contextMenuExtension = "Polenter.ContextMenuFavoritesExtension.dll";

		private static string getContextMenuExtensionFilename()
		{
			return Path.Combine(GetCurrentPath(), _contextMenuExtension);
		}

		protected static void StartRegisterTool(string parameter)
		{
			string runFile = LogicNPProvider.GetRegisterExtensionAppFilename();
			string extensionDll = LogicNPProvider.GetShellExtensionsDllFilename();
			string contextMenuExtension = getContextMenuExtensionFilename();

			// With "-i" the arguments become: -i "<folder>\LogicNP.EZShellExtensions.dll"
			// "<folder>\Polenter.ContextMenuFavoritesExtension.dll". The quotes keep paths that
			// contain spaces as one argument each.
			string args = string.Format("{0} \"{1}\" \"{2}\"", parameter, extensionDll, contextMenuExtension);
			InstallProcessInvoker.StartProcess(runFile, args);
		}
	}
}
