/*
 * Lets the user view, edit names of, delete and add favorite files and folders held in the storage
 * that StorageFactory returns. Favorites are shown in a grouped ListView, with each item's
 * FavorType kept in its Tag and its path in the second column, and FavorItems are rebuilt from
 * those when storing. Setup runs only after Load, so the helper and group fields stay null until
 * then. The list is stored after a delete, before an add and on close. New entries go through
 * FavorAdder, after which the view is reloaded from storage, and without a license adding stops at
 * 10 stored favorites.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Polenter.ElvaVia.Properties;
using Polenter.ElvaVia.Icons;
using Polenter.ElvaVia.Storage;
using f;

namespace Polenter.ElvaVia
{
	partial class OrganizeFavoritesForm
	{
		/// <summary>
		/// Starting folder for the file and folder pickers.
		/// </summary>
		private readonly string _userPath;
		/// <summary>
		/// Looked up by key in BindControls; file and folder items are placed into these groups.
		/// </summary>
		private ListViewGroup _groupFile;
		private ListViewGroup _groupFolder;
		/// <summary>
		/// Raises the selection and edit-ability changes that enable the buttons in the toolbar and
		/// context menu.
		/// </summary>
		private Helpers.FavorListManager _favorListViewHelper;
		
		private readonly BitmapExtractor _bitmapExtractor = new BitmapExtractor();

		public OrganizeFavoritesForm(string userPath)
		{
			InitializeComponent();
			_userPath = userPath;
		}
		
		private void BindControls()
		{
			_groupFile = this.favListView.Groups["GroupFile"];
			_groupFolder = this.favListView.Groups["GroupFolder"];
		}
		
		private static FavorItemCollection LoadCurrentFavorites()
		{
			IFavorStorage favorStorage = StorageFactory.CreateStorage();
			var favorites = favorStorage.Load();
			return favorites;
		}
		
		private void InitializeFavorListViewHelper()
		{
			var listViewHolder = new Helpers.FavorListManager.ListViewHolder();
			
			listViewHolder.SetListView(this.favListView);
			this._favorListViewHelper = new Helpers.FavorListManager(listViewHolder);
			this._favorListViewHelper.HasSelectionChanged += new EventHandler(FavorListManager_HasSelectionChanged);
			this._favorListViewHelper.CanEditChanged += new EventHandler(FavorListManager_CanEditChanged);
		}
		
		/// <summary>
		/// tsbUp and tsbUp2 start editing, so they follow GetCanEdit; tsbDown and tsbDown2 delete,
		/// so they follow GetHasSelection.
		/// </summary>
		private void FavorListManager_CanEditChanged(object sender, EventArgs e)
		{
			this.tsbUp.Enabled = this._favorListViewHelper.GetCanEdit();
			this.tsbUp2.Enabled = this._favorListViewHelper.GetCanEdit();
		}
		
		private void FavorListManager_HasSelectionChanged(object sender, EventArgs e)
		{
			this.tsbDown.Enabled = this._favorListViewHelper.GetHasSelection();
			this.tsbDown2.Enabled = this._favorListViewHelper.GetHasSelection();
		}
		
		public FavorItemCollection CollectFavors()
		{
			var favorites = new FavorItemCollection();
			
			foreach (ListViewItem item in this.favListView.Items)
			{
				var favorItem = ConvertListViewItemToFavorItem(item);
				favorites.Add(favorItem);
			}
	
			return favorites;
		}
		
		/// <summary>
		/// Reverses AddFavorItemToListView; a row not built there, lacking a FavorType Tag or a
		/// second column, fails here.
		/// </summary>
		private FavorItem ConvertListViewItemToFavorItem(ListViewItem item)
		{
			var favorItem = new FavorItem();
			favorItem.Name = item.Text;
			favorItem.Path = item.SubItems[1].Text;
			favorItem.FavorType = (FavorType)item.Tag;
			return favorItem;
		}
		
		private void FillFavorListView(IEnumerable<FavorItem> items)
		{
			this.favListView.BeginUpdate();
			this.favListView.Items.Clear();

			foreach (var item in items)
				AddFavorItemToListView(item);

			this.favListView.EndUpdate();
		}
	
		private void AddFavorItemToListView(FavorItem item)
		{
			ListViewItem listViewItem = null;
	
			// Only File and Directory produce a row, and any other FavorType is skipped. A file
			// icon is appended to imageListFavor and gets index Count - 1, so with one image at 0
			// the first file icon gets 1; a file without an icon shows no image.
			switch (item.FavorType)
			{
				case FavorType.File:
					listViewItem = new ListViewItem(this._groupFile);
					var favIcon = _bitmapExtractor.GetFileBitmap(item.Path);
					if (favIcon != null)
					{
						this.imageListFavor.Images.Add(favIcon);
						listViewItem.ImageIndex = this.imageListFavor.Images.Count - 1;
					}
					break;
				case FavorType.Directory:
					listViewItem = new ListViewItem(this._groupFolder);
					listViewItem.ImageIndex = 0;
					break;
			}
	
			if (listViewItem != null)
			{
				listViewItem.Text = item.Name;
				listViewItem.SubItems.Add(item.Path);
				listViewItem.Tag = item.FavorType;
				this.favListView.Items.Add(listViewItem);
			}
		}
		
		void TsbUpClick(object sender, EventArgs e)
		{
			this._favorListViewHelper.BeginEditFocusedItem();
		}
		
		void TsbDownClick(object sender, EventArgs e)
		{
			// The deletion is written to storage at once, not only on close.
			this._favorListViewHelper.DeleteSelected();

			//favor save
			var favorStorage = StorageFactory.CreateStorage();
			favorStorage.Store(CollectFavors());
		}
		
		/// <summary>
		/// A width of -2 makes the ListView size this last column to fill the remaining width.
		/// </summary>
		void FavorFormResize(object sender, EventArgs e)
		{
			//File besser lesbar machen
	        this.favListView.Columns[1].Width = -2;
		}
		
		void FavorForm_Load(object sender, EventArgs e)
		{
			// BeginInvoke defers setup until Load has returned; DoEvents then lets the form paint
			// before storage is read.
			this.BeginInvoke(new MethodInvoker(FinishInitializingAfterShown));
		}
		
		private void FinishInitializingAfterShown()
		{
			Application.DoEvents();
			
			// Groups must be bound before filling, and the helper must exist before UpdateState;
			// the File menu reuses the context menu's items.
			BindControls();
			InitializeFavorListViewHelper();
			FillFavorListView(LoadCurrentFavorites());
			
			this.tsmiFile.DropDown = this.favContextMenu;
			this._favorListViewHelper.UpdateState();
		}
		
		void TsmiAboutClick(object sender, EventArgs e)
		{
			using (var aboutForm = new AboutForm())
			{
				aboutForm.ShowDialog();
			}
		}
		
		/// <summary>
		/// Licensed users skip the limit. A picked file is added only if it exists, and the view is
		/// reloaded from storage even when the picker is cancelled.
		/// </summary>
		void TsbAddFileClick(object sender, EventArgs e)
		{
			//Gibt es schon 10 Favoriten? => Abbruch
			if (IsLicensed() == false && HasReachedLimit())
			{
				ShowLimitations();
				return;
			}
	
			// Names changed in place are stored first, so the reload below keeps them.
			StorageFactory.CreateStorage().Store(CollectFavors());
			var fileSelect = new Helpers.FilePicker();
			string fileName = fileSelect.PickFile(this._userPath);
			if (string.IsNullOrEmpty(fileName) == false && File.Exists(fileName))
			{
				var favorAdder = new Actions.FavorAdder();
				favorAdder.AddFavorite(fileName);
			}
			//nachtraeglich zur Liste hinzufuegen
			FillFavorListView(LoadCurrentFavorites());
			this._favorListViewHelper.UpdateState();
		}

		public static bool IsLicensed()
		{
			return LicenseManager2.GetInstance().Check() == LicenseStatus.Licensed;
		}
		
		public static void ShowLimitations()
		{
			using (var limitationsForm = new LimitationsForm())
			{
				limitationsForm.ShowDialog();
			}
		}
		
		/// <summary>
		/// Same flow as adding a file, with the folder picker and a Directory.Exists check.
		/// </summary>
		void TsbAddFolderClick(object sender, EventArgs e)
		{
			//Gibt es schon 10 Favoriten? => Abbruch
			if (IsLicensed() == false && HasReachedLimit())
			{
				ShowLimitations();
				return;
			}
	
			// Names changed in place are stored first, so the reload below keeps them.
			StorageFactory.CreateStorage().Store(CollectFavors());
			var folderSelect = new Helpers.FolderPicker();
			var folderName = folderSelect.ChooseFolder(this._userPath);
			if (string.IsNullOrEmpty(folderName) == false && Directory.Exists(folderName))
			{
				var favorAdder = new Actions.FavorAdder();
				favorAdder.AddFavorite(folderName);
			}
			//nachtraeglich zur Liste hinzufuegen
			FillFavorListView(LoadCurrentFavorites());
			this._favorListViewHelper.UpdateState();
		}
		
		/// <summary>
		/// Testet ob bereits 10 Favoriten im System eingetragen sind.
		/// </summary>
		public static bool HasReachedLimit()
		{
			// Counts stored favorites rather than list rows: 9 stored returns false, 10 or more
			// returns true.
			FavorItemCollection favs = LoadCurrentFavorites();
			const int MaxFavoritesForClient = 10;
			return favs.Count >= MaxFavoritesForClient;
		}
		
		void FavorFormClosed(object sender, FormClosedEventArgs e)
		{
			// Storing every row on close keeps names edited in place.
			var favorStorage = StorageFactory.CreateStorage();
			favorStorage.Store(CollectFavors());
		}
		
		void BtnCloseClick(object sender, EventArgs e)
		{
			Close();
		}
	}
}
