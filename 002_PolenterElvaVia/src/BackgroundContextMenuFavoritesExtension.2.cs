/*
 * Adds a Favorites submenu to the shell's context menu for a folder background. OnInitialize
 * checks the install mode in the registry and loads the stored favorites into _favorites.
 * OnGetMenuItems then builds the submenu with MenuBuilder, using the open folder (or the Personal
 * folder when that folder does not exist) as the default for the add and organize items. Clicks go
 * to MenuHandler, and MenuPainter measures and paints the owner-drawn items.
 */
using System;
using System.Runtime.InteropServices;
using LogicNP.EZShellExtensions;
using Polenter.ElvaVia.MenuItems;
using Polenter.ElvaVia.Storage;
using Polenter.ElvaVia.Utils;

namespace Polenter.ElvaVia
{
    [Guid("0918E335-6E7B-46C2-BD86-62CB7D6BBECF")]
    [ComVisible(true)]
    public class BackgroundContextMenuFavoritesExtension : DirBackgroundContextMenuExtension
    {
        /// <summary>
        /// Filled by OnInitialize; when it is null or empty, no favorite entries are listed.
        /// </summary>
        private FavorItemCollection _favorites;

        public BackgroundContextMenuFavoritesExtension()
        {
        }

        protected override bool OnInitialize()
        {
            var modeValidator = new InstallModeValidator();
            InstallMode mode = modeValidator.GetModeFromRegistry();
            // Returning false keeps the extension out of the menu and skips loading favorites.
            if (mode == InstallMode.DontDisplay) return false;
            
            fillFavorites();
            return true; 
        }

        private void fillFavorites()
        {
            IFavorStorage storage = StorageFactory.CreateStorage();
            _favorites = storage.Load();
        }

        protected override void OnGetMenuItems(GetMenuitemsEventArgs e)
        {
            var menuBuilder = new MenuBuilder();
            ShellMenuItem rootItem = menuBuilder.AddRootItem(e.Menu);
            
            // The add-file and add-folder items come first and are always present; the favorites
            // block and its leading separator appear only when at least one favorite was loaded.
            addGenericItems(rootItem.SubMenu);
            
            if (_favorites != null && _favorites.Count > 0)
			{
                menuBuilder.AddSeparator(rootItem.SubMenu);
                menuBuilder.AddFavorites(rootItem.SubMenu, _favorites);
			}
            menuBuilder.AddSeparator(rootItem.SubMenu);
            menuBuilder.AddOrganizeItem(rootItem.SubMenu, getCurrentFolder());
        }

        private string getCurrentFolder()
        {
            string folder = TargetFolder;
            // Falls back to the Personal folder when the target path is not an existing directory.
            if (!System.IO.Directory.Exists(folder))
            {
                folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            return folder;
        }

        private void addGenericItems(ShellMenu shellMenu)
        {
            string currentFolder = getCurrentFolder();
            var menuBuilder = new MenuBuilder();
            menuBuilder.AddAddFileToFavorites(shellMenu, currentFolder);
            menuBuilder.AddAddFolderToFavorites(shellMenu, currentFolder);
        }

        protected override bool OnExecuteMenuItem(ExecuteItemEventArgs e)
        {
            MenuHandler.HandleItem(e.MenuItem);
            // Reports the click as handled even when MenuHandler did not recognise the verb.
            return true;
        }

        protected override void OnMeasureMenuItem(EZSMeasureItemEventArgs e)
        {            
            var painter = new MenuPainter();
            painter.MeasureMenuItem(e);
        }

        protected override void OnDrawMenuItem(EZSDrawItemEventArgs e)
        {
            var painter = new MenuPainter();
            painter.DrawMenuItem(e);
        }
    }
}
