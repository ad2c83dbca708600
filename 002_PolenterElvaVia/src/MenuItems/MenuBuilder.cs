/*
 * Builds the entries of the shell context menu: a root item with a submenu, add actions, favorite
 * entries, separators and an organize item. Each entry gets a caption, a verb from Constants and a
 * Tag with a path or folder, which the menu handler reads later to act on the click. Icons are set
 * in setBitmapOfMenuItem: an embedded resource bitmap is laid over the system menu colour through
 * BitmapTools, while a file's own icon is redrawn onto a 13x13 canvas.
 */
#region Using Directives

using System.Drawing;
using System;
using System.IO;
using LogicNP.EZShellExtensions;
using Polenter.ElvaVia.Icons;
using Polenter.ElvaVia.Logging;
using Polenter.ElvaVia.Properties;

#endregion

namespace Polenter.ElvaVia.MenuItems
{
    public class MenuBuilder
    {
        /// <summary>
        /// Runs once, before the first MenuBuilder is used, so logging is set up before any menu
        /// item is added.
        /// </summary>
        static MenuBuilder()
        {
            // inicializace loggovani
            Log.Initialize();
        }

        /// <summary>
        /// Prida do kontextoveho menu polozky
        /// </summary>
        public  void AddFavorites(ShellMenu menu, FavorItemCollection favorites)
        {
            // Entries keep the collection's order; any FavorType other than File or Directory is
            // skipped and gets no menu entry.
            foreach (FavorItem item in favorites)
            {
                switch (item.FavorType)
                {
                    case FavorType.File:
                        addFavorFile(menu, item);    
                        break;
                    case FavorType.Directory:
                        addFavorFolder(menu, item);    
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Prida do kontextoveho menu separator
        /// </summary>
        public  void AddSeparator(ShellMenu menu)
        {
            // A separator still carries a verb, but HandleItem has no case for it and returns
            // false if it is ever executed.
            ShellMenuItem separator = menu.AddItem("Separator", Constants.SeparatorVerb, Constants.SeparatorVerb);
            separator.Separator = true;
        }

        /// <summary>
        /// Prida polozku pro organizaci oblibenych
        /// </summary>
        public void AddOrganizeItem(ShellMenu menu, string currentFolder)
        {
        	string caption = Resources.Organize + "...";
        	ShellMenuItem organizeItem = menu.AddItem(caption, Constants.OrganizeItemsVerb, Constants.OrganizeItemsVerb);
            // The handler passes this folder to the program as its /defaultFolder argument.
            organizeItem.Tag = currentFolder;
        }
        
        /// <summary>
        /// Prida polozku "Add ShortFileName to Fav..." do menu
        /// </summary>
        public  void AddAddItemToFavorites(ShellMenu menu, string shortFilename, string path)
        {
            // shortFilename fills the {0} slot of the resource text, so "report.txt" yields a
            // caption naming that file.
            string caption = string.Format(Resources.AddXToFavorites + "...", shortFilename);

            // Packs both values into the verb, e.g. "AddItem|report.txt|C:\Docs\report.txt";
            // because this differs from the plain "AddItem" verb, HandleItem falls to its default
            // branch and splits on '|' to recover caption and path.
            string verb = VerbFormatter.ToVerb(shortFilename, path);

            ShellMenuItem addItem = menu.AddItem(caption, verb, Constants.AddItemToFavoritesVerb);
            // The handler's default branch overwrites this Tag with the path unpacked from the
            // verb.
            addItem.Tag = path;
        }

        public  void AddAddFileToFavorites(ShellMenu menu, string currentFolder)
        {
            string caption = Resources.AddFile + "...";
            ShellMenuItem addItem = menu.AddItem(caption, Constants.AddFileVerb, Constants.AddFileVerb);
            addItem.Tag = currentFolder;
        }

        public  void AddAddFolderToFavorites(ShellMenu menu, string currentFolder)
        {
            string caption = Resources.AddFolder + "...";
            ShellMenuItem addItem = menu.AddItem(caption, Constants.AddFolderVerb, Constants.AddFolderVerb);
            addItem.Tag = currentFolder;
        }

        private static void addFavorFile(ShellMenu menu,FavorItem item)
        {
            ShellMenuItem container = menu.AddItem(item.Name, Constants.FileVerb, Constants.FileVerb);
            container.Tag = item.Path;

            // Any failure while reading the file's icon is swallowed, so the entry still appears,
            // only without an icon.
            try
            {
                setBitmapOfMenuItem(container, item.Path, false);
            }
            catch (Exception)
            {
            }
        }

        private  static void addFavorFolder(ShellMenu menu,FavorItem item)
        {
            ShellMenuItem container = menu.AddItem(item.Name, Constants.FolderVerb, Constants.FolderVerb);
            container.Tag = item.Path;
            // Folders use one shared embedded bitmap rather than each folder's own icon, and
            // unlike files no exception is caught here.
            setBitmapOfMenuItem(container, "Polenter.ElvaVia.Bitmaps.folder_closed13.bmp", true);
        }

        
        /// <summary>
        /// Prida root kontejner pro oblibene soubory / adreszere.
        /// </summary>
        public  ShellMenuItem AddRootItem(ShellMenu menu)
        {
            ShellMenuItem container = menu.AddItem(Resources.Favorites, Constants.RootItemVerb, Constants.RootItemVerb);
            // Callers add the child entries to container.SubMenu, which exists because of this
            // flag.
            container.HasSubMenu = true;
        	setBitmapOfMenuItem(container, "Polenter.ElvaVia.Bitmaps.favoryt13.bmp", true);
            return container;
        }

        private static Bitmap loadBitmap(string bitmapName, bool fromResource)
        {
            BitmapExtractor extractor = new BitmapExtractor();
            // fromResource decides whether bitmapName is an embedded resource name or a path on
            // disk.
            Bitmap bitmap = fromResource ? extractor.GetResourceBitmap(bitmapName) : extractor.GetFileBitmap(bitmapName);
            return bitmap;
        }
        
        /// <summary>
        /// Namaluje na pozadi dane bitmapy barvu v systemovych nastaveni, nebot tato barva je jina 
        /// nez je kvolni transparetnosti.
        /// </summary>
        private static void setBitmapOfMenuItem(ShellMenuItem item, string bitmapName, bool fromResource)
        {
            if (fromResource)
            {
                Bitmap bmp = loadBitmap(bitmapName, true);
                if (bmp != null)
                {
                    try
                    {
                        // The merged copy goes to the menu item and is not disposed here; only the
                        // loaded source is freed in finally, even when merging fails.
                        Bitmap mergedBitmap = BitmapTools.CreateBitmapWithBackground(bmp, SystemBrushes.Menu, SystemPens.Menu);
                        item.SetBitmap(mergedBitmap);
                    }
                    finally
                    {
                        bmp.Dispose();
                    }
                }
            }
            else
            {
                using (Bitmap bmp = loadBitmap(bitmapName, false))
                {
                    // A file with no icon leaves the item without a bitmap; using tolerates the
                    // null.
                    if (bmp == null)
                    {
                        return;
                    }
                    // The new 13x13 bitmap is filled with the menu colour and the icon is scaled
                    // into it without colour keying; it passes to the item while the source is
                    // disposed by using.
                    Bitmap bmpNew = new Bitmap(13, 13);
                    using (Graphics g = BitmapTools.CreateGraphics(bmpNew))
                    {
                        g.DrawRectangle(SystemPens.Menu, 0, 0, bmpNew.Width, bmpNew.Height);
                        g.FillRectangle(SystemBrushes.Menu, 0, 0, bmpNew.Width, bmpNew.Height);
                        g.DrawImage(bmp, 0, 0, bmpNew.Width, bmpNew.Height);
                        item.SetBitmap(bmpNew);
                    }
                }
            }
        }
    }
}
