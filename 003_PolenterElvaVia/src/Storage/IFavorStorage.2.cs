namespace Polenter.ElvaVia.Storage
{
	/// <summary>
	/// Reset stores an empty list. After RemoveDatabase, the next Load recreates the file empty.
	/// </summary>
	public interface IFavorStorage
	{
		/// <summary>
		/// Stores the specified items
		/// </summary>
		/// <param name="items">Items</param>
		void Store(FavorItemCollection items);

		/// <summary>
		/// Loads the items
		/// </summary>
		FavorItemCollection Load();

		/// <summary>
		/// Resets all stored items
		/// </summary>
		void Reset();

		/// <summary>
		/// Removes the database
		/// </summary>
		void RemoveDatabase();
	}
}
