/*
 * Saves favorites as XML in favorites.xml, in the Polenter\ElvaVia folder under the user's roaming
 * application data. The collection is wrapped in FavorItemContainer and handed to XmlStorage. Load
 * creates an empty file when none exists and returns the items sorted.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Polenter.ElvaVia.Storage
{
	public class SimpleXmlFileStorage : IFavorStorage
	{
		private const string _favoritesFilename = @"Polenter\ElvaVia\favorites.xml";

		#region IFavorStorage Members

		public void Store(FavorItemCollection items)
		{
			string storageFile = getStorageFile();
			// FileStream cannot create missing folders, so they are created first; CreateDirectory
			// does nothing when they already exist.
			forceSaveDirectories(storageFile);

			FavorItemContainer container = new FavorItemContainer();
			container.Favorites = items;

			XmlStorage storage = new XmlStorage();
			storage.Store(container, storageFile);
		}

		private static void forceSaveDirectories(string filename)
		{
			string folder = Path.GetDirectoryName(filename);
			Directory.CreateDirectory(folder);
		}

		private static string getStorageFolder()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		}

		private string getStorageFile()
		{
			string folder = getStorageFolder();
			string fullPath = Path.Combine(folder, _favoritesFilename);
			return fullPath;
		}

		public FavorItemCollection Load()
		{
			if (!File.Exists(getStorageFile()))
			{
				// Writes an empty list so that the file exists from now on.
				Reset();
				return new FavorItemCollection();
			}

			string storageFile = getStorageFile();
			XmlStorage storage = new XmlStorage();
			FavorItemContainer container = storage.Load<FavorItemContainer>(storageFile);
			var result = container.Favorites;
			// The items are sorted after loading, so the saved order does not matter.
			result.Sort();
			return result;
		}

		public void Reset()
		{
			FavorItemCollection items = new FavorItemCollection();
			Store(items);
		}

		/// <summary>
		/// Deletes only the file; the folders remain.
		/// </summary>
		public void RemoveDatabase()
		{
			string file = getStorageFile();
			if (File.Exists(file))
			{
				File.Delete(file);
			}
		}

		#endregion

		public class FavorItemContainer
		{
			private FavorItemCollection _favorites;
			/// <summary>
			/// Each item is written as a repeated element straight inside the container, with no
			/// wrapping array element.
			/// </summary>
			[XmlElement(Type = typeof(FavorItem))]
			public FavorItemCollection Favorites
			{
				get
				{
					if (_favorites == null)
					{ _favorites = new FavorItemCollection(); }
					return _favorites;
				}
				set { _favorites = value; }
			}
		}
	}
}
