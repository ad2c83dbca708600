/*
 * Shared base that registers or unregisters the namespace extension DLL through the registration
 * tool beside this assembly; it works like ContextMenuCommandBase except for the extension DLL it
 * passes.
 */
using System.IO;
using Polenter.ElvaVia.Installing.Commands;

namespace Polenter.ElvaVia.Installing.Namespaces
{
    public abstract class NamespaceCommandBase : CommandBase
    {
        private const string _namespaceExtension = @"Polenter.ComboBoxFavoritesExtension.dll";

        private static string getNamespaceExtensionFilename()
        {
            var result = Path.Combine(GetCurrentPath(), _namespaceExtension);
            return result;
        }

        protected static void StartRegisterTool(string parameter)
        {
            var registerToolFilename = LogicNPProvider.GetRegisterExtensionAppFilename();
            var shellExtensionDllFilename = LogicNPProvider.GetShellExtensionsDllFilename();
            var extensionClassDllFilename = getNamespaceExtensionFilename();
            // With "-u" the tool receives -u, then the quoted shell-extensions DLL path, then the
            // quoted Polenter.ComboBoxFavoritesExtension.dll path, both located in this assembly's
            // folder.
            var arguments = string.Format("{0} \"{1}\" \"{2}\"", parameter, shellExtensionDllFilename, extensionClassDllFilename);
            //.Exe app-path1.dll app-path2.dll ...    - register/unregister .NET extensions in given file[s]. You can use wildcards. Please press F9 for more info.
            InstallProcessInvoker.StartProcess(registerToolFilename, arguments);
        }
    }
}
