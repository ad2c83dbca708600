/*
 * Builds a FavorItem from a caption and a path, and sets its kind by checking the disk at the
 * moment of the call.
 */
using System;
using System.IO;

namespace Polenter.ElvaVia.Favorites
{
	public static class FavorItemFactory
	{
		public static FavorItem CreateFavorItem(string caption, string path)
		{
			FavorItem item = new FavorItem
			                 	{
			                 		Name = caption,
			                 		Path = path,
									FavorType = getFavorTypeFromPath(path)
			                 	};

			return item;
		}

		private static FavorType getFavorTypeFromPath(string path)
		{
			string rootPath = Path.GetPathRoot(path);
			// A drive root such as "C:\" equals its own root, so it counts as a directory without
			// a disk check. Otherwise an existing folder beats a file, and a path that is neither
			// is Unknown.
			if (StringComparer.CurrentCultureIgnoreCase.Compare(rootPath, path) == 0)
			{
				return FavorType.Directory;
			}

			if (Directory.Exists(path))
			{
				return FavorType.Directory;
			}

			if (File.Exists(path))
			{
				return FavorType.File;
			}

			return FavorType.Unknown;
		}
	}
}
