/*
 * Verb strings that identify menu items; MenuBuilder writes these same values, and MenuHandler and
 * MenuPainter branch on them.
 */
namespace Polenter.ElvaVia.MenuItems
{
    public static class Constants
	{
		public const string FileVerb = "File";
		public const string FolderVerb = "Folder";
		public const string RootItemVerb = "Favorites";
		public const string SeparatorVerb = "Separator";
		public const string OrganizeItemsVerb = "Organize";
		/// <summary>
		/// Also used as the prefix of per-path verbs.
		/// </summary>
		public const string AddItemToFavoritesVerb = "AddItem";
        public const string AddFileVerb = "AddFile";
        public const string AddFolderVerb = "AddFolder"; 
	}
}
