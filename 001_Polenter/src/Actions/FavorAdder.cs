/*
 * Checks that a path exists and proposes a favorite named after its short file name in a dialog.
 * On OK, it loads the stored favorites, appends the dialog's item and stores the whole collection
 * back.
 */
using System.Windows.Forms;
using Polenter.ElvaVia;
using Polenter.ElvaVia.Favorites;
using Polenter.ElvaVia.Storage;
using Polenter.ElvaVia.Utils;

namespace Actions
{
    /// <summary>
    /// Adds a file or folder to the stored favorites
    /// </summary>
    internal class FavorAdder
    {
        /// <summary>
        /// A missing path returns before any dialog appears. Storage is only touched after the user
        /// confirms, so a cancel leaves the saved favorites unchanged.
        /// </summary>
        public void AddFavorite(string path)
        {
            var fileTools = new FileTools();
            if (!fileTools.PathExists(path))
            {
                return;
            }

            string name = fileTools.GetShortFilename(path);
            FavorItem favorItem = FavorItemFactory.CreateFavorItem(name, path);
            using (var form = new AddFavoriteForm(favorItem))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    IFavorStorage storage = CreateStorage();
                    FavorItemCollection favorites = storage.Load();
                    // The item is rebuilt by the form, not taken from favorItem, so the name the
                    // user typed in the dialog is the one stored.
                    favorites.Add(form.CreateItem());
                    storage.Store(favorites);
                }
            }
        }

        private static IFavorStorage CreateStorage()
        {
            IFavorStorage storage = StorageFactory.CreateStorage();
            return storage;
        }
    }
}
