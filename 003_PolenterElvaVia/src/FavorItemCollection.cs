/*
 * Holds the favourite entries, finds them by path and orders them for display;
 * SimpleXmlFileStorage serializes this collection and sorts it after loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Polenter.ElvaVia
{
    public class FavorItemCollection : Collection<FavorItem>
    {
        public FavorItem[] ToArray()
        {
            var list = new List<FavorItem>();
            foreach (var favorItem in this)
            {
                list.Add(favorItem);
            }
            return list.ToArray();
        }

        public static FavorItemCollection FromArray(IEnumerable<FavorItem> items)
        {
            var result=new FavorItemCollection();
            foreach (var item in items)
            {
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// returns -1 if nothing was found
        /// </summary>
        /// <param name="path"></param>
        public int getIndexOfItemWithPath(string path)
        {
            
            // Linear scan; paths compare by current culture ignoring case, so "C:\Temp" finds an
            // item stored as "c:\temp", and with duplicate paths the lowest index wins.
            for (var i = 0; i < Count; i++)
            {
                var item = this[i];
                if(StringComparer.CurrentCultureIgnoreCase.Compare(item.Path, path) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        public bool ContainsItemWithPath(string path)
        {
            var result = getIndexOfItemWithPath(path) != -1;
            return result;
        }

        /// <summary>
        /// Collection&lt;T&gt; offers no sort, so the items are copied out, sorted and re-added;
        /// List.Sort is not stable, so two items with equal type and name may swap places.
        /// </summary>
        public void Sort()
        {
            var tmpList = new List<FavorItem>(this);
            tmpList.Sort(sortItems);
            Clear();
            foreach (var favorItem in tmpList)
            {
                Add(favorItem);
            }
        }

        private static int sortItems(FavorItem x, FavorItem y)
        {
            // Example: x as File (1) and y as Directory (2) give 2 - 1 = 1, so the file goes after
            // the directory; Unknown (0) ends after both, giving directories, then files, then
            // unknown entries, each group ordered by name.
            if(x.FavorType!=y.FavorType)
            {
                /*
                 Files würden zuerst angezeigt (FavorType.File=1; FavorType.Directory=2).
                 Also müssen wir die Vergleich invertiren um von den Verzeichnisen anfangen zu
                 lassen.
                 */
                return ((int) y.FavorType) - ((int) x.FavorType);
            }
            return StringComparer.CurrentCultureIgnoreCase.Compare(x.Name, y.Name);
        }
    }
}
