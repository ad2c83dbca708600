/*
 * Verb strings tagged onto shell menu items; the builder assigns them and the handler and painter
 * compare them to pick an action or an icon.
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
        public const string AddItemToFavoritesVerb = "AddItem";
        public const string AddFileVerb = "AddFile";
        public const string AddFolderVerb = "AddFolder";
    }
}
