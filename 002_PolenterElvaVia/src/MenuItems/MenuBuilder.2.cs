/*
 * Builds the submenu items for both extensions. Each item gets a verb matching a Constants value
 * and a Tag carrying the path or folder that MenuHandler later needs. Favorite folders and the
 * root item get icons from embedded resources, while favorite files get an icon taken from the
 * file itself. Icons are rendered onto the system menu background before being attached with
 * SetBitmap.
 */
using System.Drawing;
using System.IO;
using LogicNP.EZShellExtensions;
using Polenter.ElvaVia.Icons;
using Polenter.ElvaVia.Logging;
using Polenter.ElvaVia.Properties;
using Polenter.ElvaVia.Utils;

namespace Polenter.ElvaVia.MenuItems
{
	public class MenuBuilder
	{
		/// <summary>
		/// Initialises logging once, before the first MenuBuilder is used.
		/// </summary>
		static MenuBuilder()
		{
			Log.Initialize();
		}
		public void AddFavorites(ShellMenu menu, FavorItemCollection favorites)
		{
			// Entries are added in collection order; items whose FavorType is neither File nor
			// Folder are skipped.
			foreach (FavorItem item in favorites)
			{
				switch (item.FavorType)
				{
					case FavorType.File: 
						addFavorFile(menu, item);
						break;

					case FavorType.Folder :
						addFavorFolder(menu, item);
						break;
				}
			}
		}

		public void AddSeparator(ShellMenu menu)
		{
			// Separator items still need a verb; they all share the same literal one.
			ShellMenuItem si = menu.AddItem("Separator", "Separator", "Separator");
			si.Separator = true;
		}

		public void AddOrganizeItem(ShellMenu menu, string currentFolder)
		{
			string caption = Resources.Organize + "...";
			ShellMenuItem si = menu.AddItem(caption, "Organize", "Organize");
			si.Tag = currentFolder;
		}

		public void AddAddItemToFavorites(ShellMenu menu, string caption, string path)
		{
			// The path is folded into the verb so each add item is distinct. For example, path
			// C:\a.txt gives verb AddItemC:\a.txt, which MenuHandler strips back to the path.
			string uniqueVerb = "AddItem" + path;
			ShellMenuItem si = menu.AddItem(caption, uniqueVerb, "AddItem");
			si.Tag = path;
		}

        public void AddAddFileToFavorites(ShellMenu menu, string currentFolder)
	    {
            string caption = Resources.AddFile+ "...";
            ShellMenuItem si = menu.AddItem(caption, "AddFile", "AddFile");
            si.Tag = currentFolder;
	    }

        public void AddAddFolderToFavorites(ShellMenu menu, string currentFolder)
        {
            string caption = Resources.AddFolder + "...";
            ShellMenuItem si = menu.AddItem(caption, "AddFolder", "AddFolder");
            si.Tag = currentFolder;
        }

		private static void addFavorFile(ShellMenu menu, FavorItem item)
		{
			ShellMenuItem si = menu.AddItem(item.Name, "File", "File");
			si.Tag = item.Path;
		    // Any failure to load or draw the file's icon is ignored, so the entry still appears
		    // without a picture.
		    try
		    {
		        setBitmapOfMenuItem(si, item.Path, false);
		    }
		    catch (System.Exception)
		    {               
		    }
		}

		private static void addFavorFolder(ShellMenu menu, FavorItem item)
		{
			ShellMenuItem si = menu.AddItem(item.Name, "Folder", "Folder");
			si.Tag = item.Path;
            setBitmapOfMenuItem(si, "Polenter.ElvaVia.Bitmaps.folder_closed13.bmp", true);
		}

		public ShellMenuItem AddRootItem(ShellMenu menu)
		{
			ShellMenuItem rootItem = menu.AddItem(Resources.Favorites, "Favorites", "Favorites");
			rootItem.HasSubMenu = true;           
            setBitmapOfMenuItem(rootItem, "Polenter.ElvaVia.Bitmaps.favoryt13.bmp", true);
			return rootItem;
		}

        private static Bitmap loadBitmap(string bitmapName, bool fromResource)
        {
            BitmapExtractor extractor = new BitmapExtractor();
            Bitmap bitmap = fromResource ? extractor.GetResourceBitmap(bitmapName) : extractor.GetFileBitmap(bitmapName);
            return bitmap;
        }

	    private static void setBitmapOfMenuItem(ShellMenuItem item, string bitmapName, bool fromResource)
	    {
            if (fromResource)
            {
                // The source bitmap is disposed after compositing; the new bitmap handed to
                // SetBitmap is not disposed here.
                using (Bitmap sourceBitmap = loadBitmap(bitmapName, true))
                {
                    if (sourceBitmap == null) return;

                    Bitmap bitmapWithBackground = BitmapTools.CreateBitmapWithBackground(sourceBitmap, SystemBrushes.Menu, SystemPens.Menu);
                    item.SetBitmap(bitmapWithBackground);
                }
            }
            else
            {
                using (Bitmap sourceBitmap = loadBitmap(bitmapName, false))
                {
                    if (sourceBitmap == null) return;

                    // File icons are scaled into a fixed 13×13 bitmap filled with the menu colour,
                    // while resource bitmaps keep their own size.
                    Bitmap b = new Bitmap(13, 13);
                    using (Graphics gBitmapTarget = BitmapTools.CreateGraphics(b))
                    {
                        gBitmapTarget.DrawRectangle(SystemPens.Menu, 0, 0, b.Width, b.Height);
                        gBitmapTarget.FillRectangle(SystemBrushes.Menu, 0, 0, b.Width, b.Height);

                        gBitmapTarget.DrawImage(sourceBitmap, 0, 0, b.Width, b.Height);
                        item.SetBitmap(b); 
                    }
                }
            }
	    }
	}
}
