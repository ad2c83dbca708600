/*
 * Resolves full paths to the registration tool and the two extension-library DLLs, all expected in
 * the folder of the assembly that holds this code.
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

        /// <summary>
        /// Both command bases run this executable to register or unregister extensions; if the file
        /// is missing, Process.Start in InstallProcessInvoker throws.
        /// </summary>
        public static string GetRegisterExtensionAppFilename()
        {
            var result = Path.Combine(getCurrentFolder(), _registerExtensionApp);
            return result;
        }

        public static string GetShellExtensionsDllFilename()
        {
            var result = Path.Combine(getCurrentFolder(), _shellExtensionsDll);
            return result;
        }

        public static string GetNamespaceExtensionsDllFilename()
        {
            var result = Path.Combine(getCurrentFolder(), _namespaceExtensionsDll);
            return result;
        }

        private static string getCurrentFolder()
        {
            return CurrentDirectoryProvider.GetCurrentFolder();
        }
    }
}
