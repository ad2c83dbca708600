using System.IO;
using System.Windows.Forms;
using LogicNP.EZShellExtensions;
using Polenter.ElvaVia.Utils;

namespace Polenter.ElvaVia.MenuItems
{
    /// <summary>
    /// Runs a menu command from its verb. Every path and folder arrives as the item's Tag string.
    /// </summary>
    public static class MenuHandler
    {
    	private static void openFolder(ShellMenuItem item)
    	{
            string folder = (string)item.Tag;
    		openFolder( folder) ;
    	}
    
    	private static void openFolder(string folderName)
    	{
    		ProcessStarter.OpenFolder(folderName);
    	}
    
    	private static void openFile(string fileName)
    	{
    		ProcessStarter.OpenFile(fileName);
    	}
    
    	private static void openFile(ShellMenuItem item)
    	{
    		string fileName = (string)item.Tag;
    		openFile(fileName);
    	}
    
    	private static void organizeFavorites(ShellMenuItem item)
    	{
    		// \" - kvuli mezeram v nazvu adresare
    		string arguments = string.Format("/defaultFolder \"{0}\"", escapeTrailingBackslashes((string)item.Tag));
    		startElvaVia(arguments);
    	}
    
    	private static void addFileToFavorites(ShellMenuItem item)
    	{
    		// \" - kvuli mezeram v nazvu adresare
    		string arguments = string.Format("/addFile /defaultFolder \"{0}\"", escapeTrailingBackslashes((string)item.Tag));
    		startElvaVia(arguments);
    	}
    
    	private static void addFolderToFavorites(ShellMenuItem item)
    	{
    		// \" - kvuli mezeram v nazvu adresare
    		string arguments = string.Format("/addFolder /defaultFolder \"{0}\"", escapeTrailingBackslashes((string)item.Tag));
    		startElvaVia(arguments);
    	}
    
    	private static void startElvaVia(string arguments)
    	{
    		// The organizer is expected in the folder given by CurrentDirectoryProvider.
    		string elvaViaFilename = getElvaViaFilename();
    
    		System.Diagnostics.Process p = System.Diagnostics.Process.Start(elvaViaFilename, arguments);
    		
            // Ceka se, az je ElvaVia pripraven na vstup; behem cekani se zobrazi cekaci kurzor.
            System.Windows.Forms.Cursor saveCursor = System.Windows.Forms.Cursor.Current;
    	
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The wait cursor shows until the organizer accepts input. The finally block
                // restores the previous cursor even if the wait throws.
                p.WaitForInputIdle();
            }
            finally
            {
                Cursor.Current = saveCursor;
                p.Dispose();
            }
    	}

    	/// <summary>
    	/// Doubles the trailing backslashes, so that a folder such as "C:\" does not escape the
    	/// closing quote.
    	/// </summary>
    	private static string escapeTrailingBackslashes(string folder)
    	{
    		return folder + folder.Substring(folder.TrimEnd('\\').Length);
    	}
    
    	private static void addItemToFavorites(ShellMenuItem item, string caption = null)
    	{
    		// Without a Tag there is no path, so nothing is started.
    		if(null == item.Tag)
		{
			return;
		}
    
    		string arguments;
    		// Example: "D:\" is sent as /add "D:" after the trim below.
    		string path = item.Tag.ToString();
    
    		// koncove lomitko vadi, kvuli detekci duplicit - jinak by se musela resit detekce duplicit tak,
    		// aby se to vyrovnalo s lomitky a kretologii s tim souvisejici
    		path = path.TrimEnd('\\');
    
    		// A caption is present only for verbs packed by VerbFormatter; a plain "AddItem" verb
    		// sends the path alone.
    		if(null != caption)
    		{	
    			// i caption nazvu dodatecne o lomitka trimuji
    			caption = caption.TrimEnd('\\');

    			// " - kvuli mezeram v nazvu
    			arguments = string.Format("/add \"{0}\" /caption \"{1}\"", path, caption);
    
    		}
    		else
    		{
    			// " - kvuli mezeram v nazvu
    			arguments = string.Format("/add \"{0}\"", path);
    		}
    
    		startElvaVia(arguments);
    	}
    
    	private static string getElvaViaFilename()
    	{
    		return Path.Combine( CurrentDirectoryProvider.GetCurrentFolder(), _elvaViaFilename );		
    	}
    
        #region MenuHandlers
      
        /// <summary>
        /// Provede se kod pro specificky item.
        /// </summary>
        public static bool HandleItem(ShellMenuItem item)
        {
            // Exact verbs are matched first, and a packed "AddItem|caption|path" verb falls
            // through to default. "AddFile" and "AddFolder" do not start with "AddItem", so they
            // never reach it.
            switch (item.Verb)
            {
            	case Constants.FolderVerb:
            		openFolder(item);
            		return true;
            	case Constants.FileVerb:
            		openFile(item);
            		return true;
            	case Constants.OrganizeItemsVerb:
            		organizeFavorites(item);
            		return true;
            	case Constants.AddItemToFavoritesVerb:
            		addItemToFavorites(item, null);
            		return true;
            	case Constants.AddFileVerb:
            		addFileToFavorites(item);
            		return true;
            	case Constants.AddFolderVerb:
            		addFolderToFavorites(item);
            		return true;
            	default:
            		if(item.Verb.StartsWith( Constants.AddItemToFavoritesVerb))
            		{
            			string[] parts = VerbFormatter.FromVerb(item.Verb);
            			
            			string originCaption = parts[0];
            			// As packed by ToVerb, parts[0] is the caption and parts[1] the path,
            			// which overwrites the Tag. Windows names cannot contain '|', so the split
            			// yields exactly these two.
            			item.Tag = parts[1];
            
            			addItemToFavorites(item, originCaption);
            			return true;					
            		}
            		break;
            }

            // Unknown verbs return false to the caller.
            return false;
        }
         
         #endregion
         
         // Nazev spousteneho programu
         private const string _elvaViaFilename = "ElvaVia.exe";
    }
}
