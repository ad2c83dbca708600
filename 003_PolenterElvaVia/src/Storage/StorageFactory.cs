/*
 * Single place that chooses the favourites store; it always returns the XML file storage.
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
