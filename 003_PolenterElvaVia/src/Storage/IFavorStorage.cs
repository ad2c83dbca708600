/*
 * Persistence contract for favourites: save, load, reset to empty, or delete the store.
 */
namespace Polenter.ElvaVia.Storage
{
    public interface IFavorStorage
    {
        void Store(FavorItemCollection items);
        FavorItemCollection Load();
        void Reset();
        void RemoveDatabase();
    }
}
