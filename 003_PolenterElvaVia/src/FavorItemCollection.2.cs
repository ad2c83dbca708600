/*
 * Keeps a list of favorites with lookup by path, ignoring case. Its in-place sort puts directories
 * first, then files, then unknown items, and orders each group by name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Polenter.ElvaVia
{
	public class FavorItemCollection : Collection<FavorItem>
	{
		public FavorItem[] ToArray()
		{
			List<FavorItem> result = new List<FavorItem>();
			foreach (FavorItem item in this)
			{
				result.Add(item);
			}
			return result.ToArray();
		}

		public static FavorItemCollection FromArray(IEnumerable<FavorItem> items)
		{
			FavorItemCollection result = new FavorItemCollection();

			foreach (FavorItem item in items)
			{
				result.Add(item);
			}

			return result;
		}

		/// <summary>
		/// Returns the first index whose Path matches under a current-culture, case-insensitive
		/// compare, or -1 when no item matches.
		/// </summary>
		public int getIndexOfItemWithPath(string path)
		{
			for (int i = 0; i < Count; i++)
			{
				if (StringComparer.CurrentCultureIgnoreCase.Compare(this[i].Path, path) == 0)
				{
					return i;
				}
			}

			return -1;
		}

		public bool ContainsItemWithPath(string path)
		{
			return getIndexOfItemWithPath(path) != -1;
		}

		public void Sort()
		{
			List<FavorItem> sorted = new List<FavorItem>(this);
			sorted.Sort(sortItems);

			// Collection<T> has no sort of its own, so the items are cleared and added back; the
			// item objects stay the same and only their order changes.
			Clear();
			foreach (FavorItem sortedItem in sorted)
			{
				Add(sortedItem);
			}
		}

		private static int sortItems(FavorItem x, FavorItem y)
		{
			// directories are displayed first	
			if (x.FavorType != y.FavorType)
			{
				// This sorts by descending enum value. If x is File (1) and y is Directory (2),
				// 2-1=1, so the directory goes first.
				return (int)y.FavorType - (int)x.FavorType;
			}

			return StringComparer.CurrentCultureIgnoreCase.Compare(x.Name, y.Name);
		}
	}
}
