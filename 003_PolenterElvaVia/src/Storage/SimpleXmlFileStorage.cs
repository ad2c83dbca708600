/*
 * Keeps the current user's favourites in one XML file under the roaming application data folder,
 * written and read through XmlStorage. A FavorItemContainer wraps the collection as the serialized
 * root, and Load creates an empty file when none exists and returns the items sorted.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Polenter.ElvaVia.Storage
{
    /// <summary>
    /// Per-user favourites kept in favorites.xml under Polenter\ElvaVia in the roaming application
    /// data folder.
    /// </summary>
    public class SimpleXmlFileStorage : IFavorStorage
    {
        private const string _favoritesFilename = @"Polenter\ElvaVia\favorites.xml";

        #region IFavorStorage Members

        public void Store(FavorItemCollection items)
        {
            var filename = getStorageFile();
            // Creates the Polenter\ElvaVia folders when they are missing; CreateDirectory does
            // nothing if they already exist.
            forceSaveDirectories(filename);
            var container = new FavorItemContainer
                                {
                                    Favorites = items
                                };
            var xmlStorage=new XmlStorage();
            // XmlStorage opens the file with FileMode.Create, so any earlier file is replaced
            // completely.
            xmlStorage.Store(container, filename);
        }

        private static void forceSaveDirectories(string filename)
        {
            var directory = Path.GetDirectoryName(filename);
            Directory.CreateDirectory(directory);
        }

        private static string getStorageFolder()
        {
            var filename = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return filename;
        }

        private string getStorageFile()
        {
            var folder = getStorageFolder();
            var result = Path.Combine(folder, _favoritesFilename);
            return result;
        }


        public FavorItemCollection Load()
        {
            // A missing file is first written as an empty list, so later loads find a valid file.
            if(!File.Exists(getStorageFile()))
            {
                Reset();
                return new FavorItemCollection();
            }
            var filename = getStorageFile();
            var xmlStorage = new XmlStorage();
            var container = xmlStorage.Load<FavorItemContainer>(filename);
            var result = container.Favorites;
            // Sorted on every load: directories come before files, which come before unknown
            // entries, and each group is ordered by name ignoring case.
            result.Sort();
            return result;
        }

        public void Reset()
        {
            var favorItemCollection = new FavorItemCollection();
            Store(favorItemCollection);
        }

        public void RemoveDatabase()
        {
            var filename = getStorageFile();
            if(File.Exists(filename))
            {
                File.Delete(filename);
            }
        }

        #endregion

        #region Nested type: FavorItemContainer

        /// <summary>
        /// Serialization root that holds the favourites collection.
        /// </summary>
        public class FavorItemContainer
        {
            private FavorItemCollection _favorites;

            /// <summary>
            /// XmlElement writes each FavorItem as a repeated element directly inside the root,
            /// with no wrapping list element.
            /// </summary>
            [XmlElement(Type = typeof (FavorItem))]
            public FavorItemCollection Favorites
            {
                // Never returns null, so an empty store or a file without items gives an empty
                // collection that the deserializer can add items to.
                get
                {
                    if(_favorites==null)
                    {
                        _favorites = new FavorItemCollection();
                    }
                    return _favorites;
                }
                set { _favorites = value; }
            }
        }

        #endregion
    }
}
