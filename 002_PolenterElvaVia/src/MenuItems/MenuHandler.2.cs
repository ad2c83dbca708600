/*
 * Carries out a clicked menu item. HandleItem dispatches on the item's verb. Favorites are opened
 * through ProcessStarter using the path in Tag. Organize and add actions start ElvaVia.exe, from
 * the folder given by CurrentDirectoryProvider, with command-line switches, and wait under a wait
 * cursor until the new process is ready for input.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LogicNP.EZShellExtensions;
using Polenter.ElvaVia.Utils;

namespace Polenter.ElvaVia.MenuItems
{
	public static class MenuHandler
	{
		private const string _elvaViaFilename = "ElvaVia.exe";

		private static void openFolder(ShellMenuItem item)
		{
			string folderName = (string)item.Tag;
			openFolder(folderName);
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
			getElvaViaFilename();
			string arguments = string.Format("/defaultFolder \"{0}\"", escapeArgument((string)item.Tag));
			startElvaVia(arguments);
		}

		private static void addFileToFavorites(ShellMenuItem item)
		{
			getElvaViaFilename();
			string arguments = string.Format("/addFile /defaultFolder \"{0}\"", escapeArgument((string)item.Tag));
			startElvaVia(arguments);
		}

        private static void addFolderToFavorites(ShellMenuItem item)
        {
            string arguments = string.Format("/addFolder /defaultFolder \"{0}\"", escapeArgument((string)item.Tag));
            startElvaVia(arguments);
        }

	    private static void startElvaVia(string arguments)
		{			
			string filename = getElvaViaFilename();
			// WaitForInputIdle blocks until the started program's message loop is idle; the
			// finally block restores the cursor even if the wait throws.
			Process p = Process.Start(filename, arguments);
		    Cursor oldCursor = Cursor.Current;
            
			try
			{
                Cursor.Current = Cursors.WaitCursor;
				p.WaitForInputIdle();
			}
			finally
			{
			    Cursor.Current = oldCursor;
			}			
		}

		private static void addItemToFavorites(ShellMenuItem item)
		{
			object tag = item.Tag;
			string arguments = string.Format("/add \"{0}\"", escapeArgument(tag));
			startElvaVia(arguments);			
		}

		private static string escapeArgument(object value)
		{
			// Prepares a value to sit inside double quotes on a Windows command line, with null
			// becoming empty. Backslashes before a quote are doubled and the quote is escaped, and
			// trailing backslashes are doubled so they do not escape the closing quote. So C:\dir\
			// becomes C:\dir\\, and a\"b becomes a\\\"b.
			string text = Convert.ToString(value) ?? string.Empty;
			text = Regex.Replace(text, @"(\\*)""", @"$1$1\""");
			return Regex.Replace(text, @"(\\+)$", "$1$1");
		}

		private static string getElvaViaFilename()
		{
		    string currentFolder = CurrentDirectoryProvider.GetCurrentFolder();
            return Path.Combine(currentFolder, _elvaViaFilename);		    		
		}

		public static bool HandleItem(ShellMenuItem item)
		{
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
					addItemToFavorites(item);
					return true;

                case Constants.AddFileVerb:
			        addFileToFavorites(item);
			        return true;

                case Constants.AddFolderVerb:
			        addFolderToFavorites(item);
                    return true;

                default:
			        // Per-path add items carry the path after the AddItem prefix in the verb; the
			        // path is moved into Tag so addItemToFavorites can use it.
			        if (item.Verb.StartsWith(Constants.AddItemToFavoritesVerb))
					{
						item.Tag = extractPathFromVerb(item.Verb);
						addItemToFavorites(item);
						return true;
					}									               

			        break;
			}
			// Unknown verbs return false.
			return false;
		}

		private static string extractPathFromVerb(string combinedVerb)
		{
			// Removes the prefix, so AddItemC:\a.txt gives C:\a.txt.
			return combinedVerb.Substring(Constants.AddItemToFavoritesVerb.Length, combinedVerb.Length - Constants.AddItemToFavoritesVerb.Length);
		}
	}
}
