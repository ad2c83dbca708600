/*
 * Picks the IFavorStorage implementation in one place: the XML file storage.
 */
namespace Polenter.ElvaVia.Storage
{
	public static class StorageFactory
	{
		public static IFavorStorage CreateStorage()
		{
			return new SimpleXmlFileStorage();
		}
	}
}
