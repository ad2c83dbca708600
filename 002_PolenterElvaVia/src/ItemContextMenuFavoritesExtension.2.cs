/*
 * Adds a Favorites submenu to the context menu of selected files, folders and drives. OnInitialize
 * checks the install mode, loads favorites, and then decides whether the menu appears at all.
 * OnGetMenuItems builds an optional "Add X to favorites" item for a single selection, then the
 * favorite entries, then an organize item tied to the folder derived from the first selected path.
 * Clicks are dispatched to MenuHandler.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using LogicNP.EZShellExtensions;
using Polenter.ElvaVia.MenuItems;
using Polenter.ElvaVia.Storage;
using Polenter.ElvaVia.Utils;

namespace Polenter.ElvaVia
{
	[TargetExtension("*", false)]
	[TargetExtension("Folder", false)]
	[TargetExtension("Drive", false)]
	[Guid("45C5B547-283B-412B-A858-0BD6C51244BF")]
	[ComVisible(true)]
	public class ItemContextMenuFavoritesExtension : ContextMenuExtension
	{
		private FavorItemCollection _favorites;

		public ItemContextMenuFavoritesExtension()
		{
		}

	    protected override bool OnInitialize()
		{            
            var modeValidator = new InstallModeValidator();
	        InstallMode mode = modeValidator.GetModeFromRegistry();
            if (mode == InstallMode.DontDisplay) return false;

            fillFavorites();
		    // Shows the menu only when there is something to offer: one selected item to add, or
		    // stored favorites to open. For example, three files selected with no favorites gives
		    // false.
		    return TargetFiles.Length == 1 || _favorites.Count > 0;
		}

        private void fillFavorites()
	    {
            IFavorStorage storage = StorageFactory.CreateStorage();
            _favorites = storage.Load();
	    }

		protected override bool OnExecuteMenuItem(ExecuteItemEventArgs e)
		{
			return MenuHandler.HandleItem(e.MenuItem);
		}

		protected override void OnGetMenuItems(GetMenuitemsEventArgs e)
		{               
            var menuBuilder = new MenuBuilder();
            ShellMenuItem rootItem = menuBuilder.AddRootItem(e.Menu);

            bool additionalItemCreated = createItemWithTheName_AddItemToFavorites(rootItem.SubMenu);
            if (_favorites != null && _favorites.Count > 0)
            {
                // The separator is added only when the add item comes before the favorites, so the
                // submenu never starts with a separator.
                if (additionalItemCreated)
                {
                    menuBuilder.AddSeparator(rootItem.SubMenu);
                }
                menuBuilder.AddFavorites(rootItem.SubMenu, _favorites);
            }
            menuBuilder.AddSeparator(rootItem.SubMenu);
            menuBuilder.AddOrganizeItem(rootItem.SubMenu, getCurrentFolder());
		}


        private string getCurrentFolder()
        {
            // Resolves the folder for the organize item. It is the first target itself if that is
            // a directory, otherwise its parent, so C:\docs\a.txt gives C:\docs. The Personal
            // folder is used when the parent does not exist or nothing is selected.
            if (TargetFiles.Length > 0)
            {
                string path = TargetFiles[0];

                if (Directory.Exists(path))
                {
                    return path;
                }

                path = Path.GetDirectoryName(path);
                if (!Directory.Exists(path))
                {
                    path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                }
                return path;                
            }

            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }


	    private bool createItemWithTheName_AddItemToFavorites(ShellMenu menu)
		{
            if (TargetFiles.Length == 1)
            {
                string path = TargetFiles[0];

                // A path that is already stored as a favorite gets no add entry.
                if (_favorites != null && _favorites.ContainsItemWithPath(path))
                {
                    return false;
                }

                var tools = new FileTools();
                string filename = tools.GetShortFilename(path);
                // The resource string is a format pattern whose {0} receives the short file name.
                string caption = string.Format(Polenter.ElvaVia.Properties.Resources.AddXToFavorites + "...", filename);
                var menuBuilder = new MenuBuilder();
                menuBuilder.AddAddItemToFavorites(menu, caption, path);
                return true;
            }
            return false;
		}
	}
}
