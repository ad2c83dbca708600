/*
 * Numeric values Unknown 0, File 1 and Directory 2 set the sort order of the groups.
 */
namespace Polenter.ElvaVia
{
	public enum FavorType
	{
		Unknown,
		File,
		Directory
	}
}
