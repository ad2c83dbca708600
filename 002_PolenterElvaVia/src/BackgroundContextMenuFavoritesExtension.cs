#region Using Directives

using System;
using System.IO;
using System.Runtime.InteropServices;
using LogicNP.EZShellExtensions;
using Polenter.ElvaVia.MenuItems;
using Polenter.ElvaVia.Storage;
using Polenter.ElvaVia.Utils;

#endregion

namespace Polenter.ElvaVia
{
    /// <summary>
    /// Kontekstov? menu zobrazen? pli do u??v. programu
    /// </summary>
    [ComVisible(true)]
    [Guid("0918E335-6E7B-46C2-BD86-62CB7D6BBECF")]
    public class BackgroundContextMenuFavoritesExtension : DirBackgroundContextMenuExtension
    {
        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BackgroundContextMenuFavoritesExtension()
        { }

        #endregion

        /// <summary>
        /// Loaded in OnInitialize; when null or empty, the menu shows only the add and organize
        /// entries.
        /// </summary>
        private FavorItemCollection _favorites;

        #region Protected Methods

        /// <summary>
        /// Zkontroluje zda je pro dan? uziv. ucet ralizov. install. Pokud ne, tak se 
        /// kontextov? menu nezobraz? v shell. Pokud ano tak se na??taj? oblibene polozky.
        /// </summary>
        /// <returns></returns>
        protected override bool OnInitialize()
        {
        	// Returning false keeps the whole menu out of the Explorer background menu until the
        	// registry reports an install mode.
        	InstallModeValidator installModeValidator = new InstallModeValidator();
        	InstallMode installMode =  installModeValidator.GetModeFromRegistry();
        	if( installMode == InstallMode.Unknown)
        	{
                // zat?m nebyl install
        		return false;
        	}
            fillFavorites();


            return true;
        }

        private void fillFavorites()
        {
            // naplni polo?ky pli
            IFavorStorage favorStorage = StorageFactory.CreateStorage();
            _favorites = favorStorage.Load();
        }

        /// <summary>
        /// P?id? do kontextov?ho menu polozky pro pliny
        /// </summary>
        protected override void OnGetMenuItems(GetMenuitemsEventArgs e)
        {
            MenuBuilder builder = new MenuBuilder();
            ShellMenuItem favoritesRootItem = builder.AddRootItem(e.Menu);

            // Generic Items - Separator ale pouze pokud mame co zoradovat
            addGenericItems(favoritesRootItem.SubMenu);
            // Order: Add File, Add Folder, then a separator and the favourites only when some
            // exist, then a separator and Organize, which is always present.
            if(_favorites != null && _favorites.Count>0)
            {
                builder.AddSeparator(favoritesRootItem.SubMenu);
			    builder.AddFavorites(favoritesRootItem.SubMenu, _favorites);
            }
			// separator a organize
            builder.AddSeparator(favoritesRootItem.SubMenu);
            // The folder travels in the item's Tag and becomes the /defaultFolder argument for the
            // organizer.
            builder.AddOrganizeItem(favoritesRootItem.SubMenu, getCurrentFolder());
        }

        private string getCurrentFolder()
        {
            string targetFolder = TargetFolder;

            // Pokud je targetFolder to_pracovn_stul, pak Directory.Exists(targetFolder) vrati false
            // protoze pracovn_stul neni fyzickou slozkou systemu souboruXP
            if(!Directory.Exists(targetFolder))
            {
                // Fallback for locations that are not file system folders, such as the desktop:
                // the user's Personal folder.
                targetFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            return targetFolder;
        }

        private void addGenericItems(ShellMenu shellMenu)
        {
            // Pod?v? se do targetFolder zda existuje?
            // Pokud toto nen? tak budu otv?rat muj dokument
			
            string targetFolder = getCurrentFolder();

            // Both entries carry the same current folder, so the organizer starts its file or
            // folder choice there.
            MenuBuilder builder = new MenuBuilder();
            builder.AddAddFileToFavorites(shellMenu, targetFolder);
            builder.AddAddFolderToFavorites(shellMenu, targetFolder);
        }

        /// <summary>
        /// Je stisknuta polo?ka menu - proved se jej? funkce.
        /// </summary>
        protected override bool OnExecuteMenuItem(ExecuteItemEventArgs e)
        {
            // Every command is reported as handled, whatever HandleItem returns.
            MenuHandler.HandleItem(e.MenuItem);
            return true;
        }

        /// <summary>
        /// Provede se zm??en? polo?ky v menu.
        /// </summary>
        protected override void OnMeasureMenuItem(EZSMeasureItemEventArgs e)
        {
            MenuPainter painter = new MenuPainter();
            painter.MeasureMenuItem(e);
        }


        /// <summary>
        /// Provede se vykreslen? polo?ky v menu
        /// </summary>
        protected override void OnDrawMenuItem(EZSDrawItemEventArgs e)
        {
            MenuPainter painter = new MenuPainter();
            painter.DrawMenuItem(e);
        }

        #endregion Protected Methods
    }

}
