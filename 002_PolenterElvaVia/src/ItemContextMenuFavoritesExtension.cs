#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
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
    /// Kontextova nabidka zobrazuje pouze 
    ///   a) obrazovka: pokud je kurzor na disku nebo adresari [nic jineho]
    ///   b) konkretni soubor nebo adresar
    /// </summary>
    [ComVisible(true)]
    [TargetExtension("Directory", false)]
    [TargetExtension("Drive", false)]
    [TargetExtension("Folder", false)]
    [TargetExtension ("AllFileSystemObjects", false)]
    [TargetExtension("*", false)]
    [Guid("45C5B547-283B-412B-A858-0BD6C51244BF")]
    public class ItemContextMenuFavoritesExtension : ContextMenuExtension
    {
        /// <summary>
        /// Reloaded on every OnInitialize, so each menu shows the stored favourites as they are at
        /// that moment.
        /// </summary>
        private FavorItemCollection _favorites;

        /// <summary>
        /// Sem se pripadne prijde navestek
        /// </summary>
        static List<string> _links = new List<string>();
    	
    	
        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ItemContextMenuFavoritesExtension()
        { }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Inicializace - napln? menu
        /// </summary>
        protected override bool OnInitialize()
        {
        	// Without an install mode the menu is hidden. With one, it shows for a single selected
        	// item, or for any selection once favourites exist.
        	InstallModeValidator installModeValidator = new InstallModeValidator();
        	InstallMode installMode =  installModeValidator.GetModeFromRegistry();
        	if( installMode == InstallMode.Unknown)
        	{
                // zat?m nebyl install
        		return false;
        	}
        	fillFavorites();
            
			// Kontextove menu se zobrazi pro jeden oznaceny objekt, nebo pokud existuji oblibene polozky.
            return (base.TargetFiles.Length == 1) || ( _favorites.Count > 0);
        }

        private void fillFavorites()
        {
            // naplni polo?ky pli
            IFavorStorage favorStorage = StorageFactory.CreateStorage();
            _favorites = favorStorage.Load();
        }

        /// <summary>
        /// Se vykl?kne na polo?ku
        /// </summary>
        protected override bool OnExecuteMenuItem(ExecuteItemEventArgs e)
        {
            return MenuHandler.HandleItem(e.MenuItem);
        }

        /// <summary>
        /// P?id? do kontextov?ho menu polozky pro pliny
        /// </summary>
        protected override void OnGetMenuItems(GetMenuitemsEventArgs e)
        {
            MenuBuilder builder = new MenuBuilder();
            ShellMenuItem favoritesRootItem = builder.AddRootItem(e.Menu);
            // True only when an Add entry was created, so the separator below never starts the
            // submenu.
            bool separatorNeeded = createItemWithTheName_AddItemToFavorites(favoritesRootItem.SubMenu);

            // Polo?ky pli pouze pokud existuj? pli
            if(_favorites!=null && _favorites.Count>0)
            {
                if(separatorNeeded)
                {
                    builder.AddSeparator(favoritesRootItem.SubMenu);
                }
			    builder.AddFavorites(favoritesRootItem.SubMenu, _favorites);
            }

			// separator a organize
            builder.AddSeparator(favoritesRootItem.SubMenu);
            // Organize always comes last, after its own separator.
            builder.AddOrganizeItem(favoritesRootItem.SubMenu, getCurrentFolder());
        }

        /// <summary>
        /// Na zaklade zpracovavaneho souboru / slozky zjisti aktualni slozku
        /// </summary>
        private string getCurrentFolder()
        {
            // Examples: the folder "C:\Docs" gives "C:\Docs", and the file "C:\Docs\a.txt" gives
            // "C:\Docs". With no targets, or when the parent folder does not exist, Personal is
            // used.
            if(base.TargetFiles.Length>0)
            {
                string firstTargetFile = base.TargetFiles[0];

                // mozna je to pouze slozka - pak nemuzeme teoreticky provest dirname
                if( Directory.Exists(firstTargetFile))
                {
                    return firstTargetFile;
                }

                string targetFile = Path.GetDirectoryName(firstTargetFile);

                // Pokud slozka neexistuje, pouzije se slozka Personal.
                if( !Directory.Exists(targetFile))
                {
                    targetFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                return targetFile;
            }
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// Vytvori polozku Add ... where ...= nazev souboru/slozky
        /// </summary>
        /// <returns></returns>
        private  bool createItemWithTheName_AddItemToFavorites(ShellMenu menu)
        {
            // Multiple selections get no Add entry, and the caller then adds no separator.
            if(base.TargetFiles.Length != 1)
            {
                return false;
            }
            string path = base.TargetFiles[0];


            // Pokud je zadanej navestek, pak si ho ulozim a polozku nebudu ukazovat 
            if(IsLink(path))
            {
                // nenapliji hned, takze se pri dalsim stisku zas sejde navestek - ne soubor a az to zde muze
                // zaznamenat jako funkcni a pouzitelne.
                _links.Add(path);
                // A shortcut gets no Add entry. Its path is kept in the static list, which every
                // instance in the process shares, and the next single-item menu takes its caption
                // from it.
                return false;
            }

            FileTools tools = new FileTools();
            string shortFilename = tools.GetShortFilename(path);

            // pokud je nejakej navestek ulozenej, pak se jako nazev pouzije jeho jmeno
            if(_links.Any())
            {
                // Only the earliest stored shortcut names the entry. Clear drops the rest, so each
                // stored name is used once.
                shortFilename = tools.GetShortFilename(_links.First());

                // vyjmeno - uz odted je navestek pouzit
                _links.Clear();

            }
            

            // The path is still the clicked item; only the caption comes from the shortcut.
            return createItemWithTheName_AddItemToFavorites(menu, path, shortFilename);
        }

        private bool createItemWithTheName_AddItemToFavorites(ShellMenu menu, string path, string shortFilename)
        {
            // Pokud je path uz nastaveno jako oblibene, pak ho neni treba pridavat
            if (null != _favorites)
            {
                // An item that is already a favourite gets no Add entry and no separator.
                if (_favorites.ContainsItemWithPath(path))
                {
                    return false;
                }
            }

            MenuBuilder builder = new MenuBuilder();
            builder.AddAddItemToFavorites(menu, shortFilename, path);
            return true;
        }

        /// <summary>
        /// Zjistim si, zda-li path konci na koncovku navestek.
        /// </summary>
        private bool IsLink(string path)
        {
            // Matches ".lnk", ".LNK" and mixed case alike.
            return path.EndsWith(".lnk", StringComparison.CurrentCultureIgnoreCase);
        }

        #endregion Protected Methods
    }
}
