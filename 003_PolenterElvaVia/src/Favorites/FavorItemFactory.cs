/*
 * Builds a FavorItem and fixes its type from the file system at the moment of creation.
 */
using System;
using System.IO;

namespace Polenter.ElvaVia.Favorites
{
    public static class FavorItemFactory
    {
        public static FavorItem CreateFavorItem(string caption, string path)
        {
            var result= new FavorItem
                            {
                                Name = caption,
                                Path = path,
                                FavorType = getFavorTypeFromPath(path)
                            };
            return result;
        }

        /// <summary>
        /// A bare drive root such as "C:\" counts as a directory without touching the disk;
        /// otherwise an existing directory is checked first, then an existing file, and a path that
        /// is neither, or cannot be reached, stays Unknown.
        /// </summary>
        private static FavorType getFavorTypeFromPath(string path)
        {
            var rootPath = Path.GetPathRoot(path);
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
