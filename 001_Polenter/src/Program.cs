/*
 * The entry point validates the program's license and loads a local license file when one is
 * found. It then resolves a startup option from the command line and runs one of four flows: the
 * organizer window, a file picker, a folder picker, or a direct add of a given path. Each add flow
 * first stops with a limitations notice when the program is unlicensed and its favorites limit is
 * reached. It then hands the final path to FavorAdder.
 */
using System;
using System.Windows.Forms;

using Actions;
using Polenter.ElvaVia;
using Startup;
using System.ComponentModel;
using System.IO;

namespace Helpers
{
    [LicenseProvider(typeof(App.Licensing.DecryptingLicenseProvider))]
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // LicenseManager.Validate asks the provider named in the LicenseProvider attribute and
            // throws LicenseException when no valid license is granted. In that case Main ends
            // before any window appears.
            LicenseManager.Validate(typeof(Program));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var licenseStorage = new Polenter.ElvaVia.Installing.Licensing.LicenseStorage();
            var localLicenseFile = licenseStorage.GetLocalLicenseFile();
            // An empty or null result means no local file, and the load is skipped.
            if (!string.IsNullOrEmpty(localLicenseFile))
            {
                f.LicenseManager2.LoadFile(localLicenseFile);
            }

            var startupResolver = new StartupResolver();
            StartupOption startupOption = startupResolver.Resolve(args);
            CreateForm(startupOption);
        }

        /// <summary>
        /// Only the organizer runs a message loop through Application.Run. The add flows show modal
        /// dialogs and return, so the process ends when those close. An option of any other type
        /// does nothing.
        /// </summary>
        private static void CreateForm(StartupOption startupOption)
        {
            if (startupOption is DefaultStartup)
            {
                EditFavorites(startupOption.DefaultUIPath);
            }
            else
            if (startupOption is OpenFileStartup)
            {
                AddFileFavorite(startupOption.DefaultUIPath);
            }
            else
            if (startupOption is OpenFolderStartup)
            {
                AddFolderFavorite(startupOption.DefaultUIPath);
            }
            else
            if (startupOption is AddFavoriteStartup)
            {
                var addFavoriteStartup = (AddFavoriteStartup)startupOption;
                AddFileFolderFavorite(addFavoriteStartup.AddFileFolder);
            }
        }

        /// <summary>
        /// Show EditFavoritesForm
        /// </summary>
        /// <param name="defaultPath">The default path.</param>
        private static void EditFavorites(string defaultPath)
        {
            Application.Run(new OrganizeFavoritesForm(defaultPath));
        }

        /// <summary>
        /// Add Folder as favorite
        /// </summary>
        /// <param name="defaultPath">Favorite path proposed by UI to add</param>
        private static void AddFolderFavorite (string defaultPath)
        {
            // A licensed program skips the limit check entirely; the notice is shown only when
            // both conditions hold.
            if(!OrganizeFavoritesForm.IsLicensed() && OrganizeFavoritesForm.HasReachedLimit())
            {
                OrganizeFavoritesForm.ShowLimitations();
                return;
            }
            var folderSelector = new FolderPicker ();
            string folder = folderSelector.ChooseFolder (defaultPath);
            // Cancelling the picker yields an empty result, so the flow ends without adding. The
            // existence test also guards against a folder removed after it was picked.
            if (! string.IsNullOrEmpty (folder) && System.IO.Directory.Exists (folder))
            {
                var favorAdder = new FavorAdder();
                favorAdder.AddFavorite(folder);
            }
        }

        /// <summary>
        /// Add a file as favorite
        /// </summary>
        /// <param name="defaultPath">Favorite path proposed by UI to add</param>
        private static void AddFileFavorite (string defaultPath)
        {
            if (!OrganizeFavoritesForm.IsLicensed() && OrganizeFavoritesForm.HasReachedLimit())
            {
                OrganizeFavoritesForm.ShowLimitations();
                return;
            }

            var fileDialog = new FilePicker();
            string path = fileDialog.PickFile(defaultPath);
            // Same guard as the folder flow. PickFile returns an empty string on cancel, and the
            // file is checked again before adding.
            if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
            {
                var favorAdder = new FavorAdder();
                favorAdder.AddFavorite(path);
            }
        }

        /// <summary>
        /// Add a file or folder
        /// </summary>
        /// <param name="path">Favorite path to add</param>
        private static void AddFileFolderFavorite (string path)
        {
            if (!OrganizeFavoritesForm.IsLicensed() && OrganizeFavoritesForm.HasReachedLimit())
            {
                OrganizeFavoritesForm.ShowLimitations();
                return;
            }
            var favorAdder = new FavorAdder();
            // Environment variables in the command-line path are expanded first, for example
            // %USERPROFILE% to the user's profile folder. FavorAdder then quietly returns if the
            // expanded path does not exist.
            path = Environment.ExpandEnvironmentVariables(path);
            favorAdder.AddFavorite(path);
        }
    }
}
