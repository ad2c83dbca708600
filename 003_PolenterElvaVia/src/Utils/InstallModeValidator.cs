using System.IO;
using System.Reflection;

namespace Polenter.ElvaVia.Utils
{
    public enum InstallMode
    {
        Unknown,
        ThisUser,
        AllUsers
    }
    public class InstallModeValidator
    {
        private const string Filename = "Settings.ini";

        public InstallModeValidator()
        {
        }

        /// <summary>
        /// Decided by files only: Settings.ini beside this library means all users, else
        /// Settings.ini in local application data Polenter\ElvaVia means this user. The first
        /// found wins.
        /// </summary>
        public InstallMode GetModeFromRegistry()
        {
            //Wenn wir im applications sind
            var helper=new FileTools();
            var committedInstallationPath = helper.GetDirectory(Assembly.GetExecutingAssembly().Location);

            var settingsPath = Path.Combine(committedInstallationPath, Filename);
            if (File.Exists(settingsPath))
            {
                return InstallMode.AllUsers;
            }

            committedInstallationPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            settingsPath = Path.Combine(committedInstallationPath, @"Polenter\ElvaVia", Filename);
            if (File.Exists(settingsPath))
            {
                return InstallMode.ThisUser;
            }
            return InstallMode.Unknown;
        }

    }
}
