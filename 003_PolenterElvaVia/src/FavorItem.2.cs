/*
 * Holds one favorite: its display name, its path and its kind. The Name and Path getters turn null
 * into an empty string, so they never return null.
 */
namespace Polenter.ElvaVia
{
	public class FavorItem
	{
		private string _path;
		public FavorType FavorType { get; set; }

		public string Name
		{
			get
			{
				if (_name == null)
				{ _name = string.Empty; }
				return _name;
			}
			set { _name = value; }
		}

		public string Path
		{
			get
			{
				if (_path == null)
				{ _path = string.Empty; }
				return _path;
			}
			set { _path = value; }
		}

		private string _name;
	}
}
