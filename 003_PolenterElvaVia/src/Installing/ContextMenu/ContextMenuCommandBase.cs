/*
 * Shared base that registers or unregisters the context-menu extension DLL by running the external
 * registration tool found beside this assembly.
 */
using System.IO;
using Polenter.ElvaVia.Installing.Commands;

namespace Polenter.ElvaVia.Installing.ContextMenu
{
    public abstract class ContextMenuCommandBase : CommandBase
    {
        private const string _contextMenuExtension = @"Polenter.ContextMenuFavoritesExtension.dll";

        private static string getContextMenuExtensionFilename()
        {
            var result = Path.Combine(GetCurrentPath(), _contextMenuExtension);
            return result;
        }

        protected static void StartRegisterTool(string parameter)
        {
            var registerToolFilename = LogicNPProvider.GetRegisterExtensionAppFilename();
            var shellExtensionDllFilename =LogicNPProvider.GetShellExtensionsDllFilename();
            var extensionClassDllFilename = getContextMenuExtensionFilename();
            // With "-i" the tool receives -i, then the quoted shell-extensions DLL path, then the
            // quoted context-menu extension path; the quotes keep install folders containing
            // spaces as one argument each.
            var arguments = string.Format("{0} \"{1}\" \"{2}\"", parameter, shellExtensionDllFilename, extensionClassDllFilename);
            //.Exe app-path1.dll app-path2.dll ...    - register/unregister .NET extensions in given file[s]. You can use wildcards. Please press F9 for more info.
            InstallProcessInvoker.StartProcess(registerToolFilename, arguments);
        }
    }
}
