/*
 * Wraps a list view of favorites and turns its keys, clicks and label edits into two flags:
 * whether the focused item can be renamed and whether anything is selected. Each flag raises its
 * own event only when its value changes. List events and the public commands all end in
 * UpdateState or the setters, so the flags follow the control. Items carry their FavorType in Tag
 * and their path in the second column. Opening launches an item by that type. Deleting removes
 * every selected row after a confirmation, then moves focus to the row that took the focused one's
 * place.
 */
using System;
using System.Windows.Forms;
using Polenter.ElvaVia;
using Polenter.ElvaVia.Utils;

namespace Helpers
{
    /// <summary>
    /// Allowed to edit favor items
    /// </summary> 
    internal class FavorListManager
    {
        /// <summary>
        /// The list view must be set before the holder reaches the FavorListManager constructor.
        /// Events are wired only to the control present at that moment, so a later SetListView is
        /// not followed.
        /// </summary>
        public class ListViewHolder
        {
            private ListView _listView;

            /// <summary>
            /// Gets the Listview.
            /// </summary>
            /// <returns>The list view.</returns>
            public ListView GetListView()
            {
                return _listView;
            }

            /// <summary>
            /// Sets the Listview.
            /// </summary>
            /// <param name="listView">The list view.</param>
            public void SetListView(ListView listView)
            {
                _listView = listView;
            }
        }

        /// <summary>
        /// Editing context
        /// </summary>
        private readonly ListViewHolder _controls;

        /// <summary>
        /// Mirrors whether a focused item exists; it is cleared while a label edit is running.
        /// </summary>
        private bool _canEdit;

        /// <summary>
        /// Mirrors whether at least one row is selected; it is cleared while a label edit is
        /// running.
        /// </summary>
        private bool _hasSelection;

        public event EventHandler CanEditChanged;

        public event EventHandler HasSelectionChanged;

        /// <summary>
        /// Keeps the holder and follows its list view's keys, clicks, selection and label edits.
        /// </summary>
        public FavorListManager(ListViewHolder controls)
        {
            // A holder whose list view is still null makes the next line throw
            // NullReferenceException.
            _controls = controls;
            ListView listView = _controls.GetListView();
            listView.KeyDown += OnListViewKeyDown;
            listView.MouseUp += OnListViewMouseUp;
            listView.DoubleClick += OnListViewDoubleClick;
            listView.BeforeLabelEdit += OnListViewBeforeLabelEdit;
            listView.SelectedIndexChanged += OnListViewSelectedIndexChanged;
            listView.AfterLabelEdit += OnListViewAfterLabelEdit;
        }

        private void OnListViewKeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress keeps Return or Space from also being handled as a key press by the
            // list view.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {
                OpenFocusedItem();
                e.SuppressKeyPress = true;
            }
        }

        private void OnListViewMouseUp(object sender, MouseEventArgs e)
        {
            UpdateState();
        }

        private void OnListViewDoubleClick(object sender, EventArgs e)
        {
            OpenFocusedItem();
        }

        private void OnListViewBeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Both flags drop to false for the whole label edit. OnListViewAfterLabelEdit then
            // rebuilds them from the control through UpdateState.
            SetCanEdit(false);
            SetHasSelection(false);
        }

        private void OnListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateState();
        }

        private void OnListViewAfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            UpdateState();
        }

        /// <summary>
        /// Updates edit and selection state from the list view
        /// </summary>
        public void UpdateState()
        {
            // CanEdit follows the focused item rather than the selection, so a focused but
            // unselected row still counts as editable.
            SetCanEdit(_controls.GetListView().FocusedItem != null);
            SetHasSelection(_controls.GetListView().SelectedItems.Count > 0);
        }

        public bool GetHasSelection()
        {
            return _hasSelection;
        }

        public void SetHasSelection(bool hasSelection)
        {
            // The event fires only on a real change. Repeated UpdateState calls with the same list
            // state raise nothing.
            if (_hasSelection != hasSelection)
            {
                _hasSelection = hasSelection;
                if (HasSelectionChanged != null)
                {
                    HasSelectionChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool GetCanEdit()
        {
            return _canEdit;
        }

        public void SetCanEdit(bool canEdit)
        {
            // Same change-only rule as SetHasSelection.
            if (_canEdit != canEdit)
            {
                _canEdit = canEdit;
                if (CanEditChanged != null)
                {
                    CanEditChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Starts editing the focused item
        /// </summary>
        public void BeginEditFocusedItem()
        {
            // CanEdit is cleared right after the edit starts, so a second call does nothing until
            // UpdateState sets the flag again.
            if (GetCanEdit())
            {
                ListViewItem focusedItem = _controls.GetListView().FocusedItem;
                if (focusedItem != null)
                {
                    focusedItem.BeginEdit();
                    SetCanEdit(false);
                }
            }
        }

        /// <summary>
        /// Opens the focused file or folder
        /// </summary>
        public void OpenFocusedItem()
        {
            ListViewItem item = _controls.GetListView().FocusedItem;
            if (item != null)
            {
                // The Tag is unboxed directly, so every item must hold a FavorType there and its
                // path in SubItems[1]. A FavorType other than File or Directory is ignored by the
                // switch.
                var favorType = (FavorType)item.Tag;
                var path = item.SubItems[1].Text;

                switch (favorType)
                {
                    case FavorType.File:
                        ProcessStarter.OpenFile(path);
                        break;

                    case FavorType.Directory:
                        ProcessStarter.OpenFolder(path);
                        break;
                }
            }
        }

        /// <summary>
        /// Shows a message that user decides to delete selected favorites
        /// </summary>
        /// <returns>true if user approves</returns>
        private static bool ConfirmDelete()
        {
            string userMessage = string.Format("Delete the selected {0}?", Polenter.ElvaVia.Properties.Resources.FavoritesText);
            // Only a Yes answer approves; closing the box or choosing No cancels the delete.
            return (MessageBox.Show(userMessage, Polenter.ElvaVia.Properties.Resources.DeleteFavoritesCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
        }

        /// <summary>
        /// Delete selected item
        /// </summary>
        public void DeleteSelected()
        {
            // Without a selection nothing happens and no confirmation is shown.
            if (GetHasSelection())
            {
                if (!ConfirmDelete())
                {
                    return;
                }
                // The focused index is kept before removal so that focus can move to the item that
                // takes its place. Focus is cleared meanwhile: until the list's next layout it can
                // point past the shortened list, and each removal reads it.
                ListViewItem clickedItem = _controls.GetListView().FocusedItem;
                int indexOfItemToDelete = -1;
                if (clickedItem != null)
                {
                    indexOfItemToDelete = clickedItem.Index;
                    clickedItem.Focused = false;
                }
                // BeginUpdate and EndUpdate keep the list from redrawing after each single
                // removal.
                _controls.GetListView().BeginUpdate();
                foreach (ListViewItem favorItem in _controls.GetListView().SelectedItems)
                {
                    _controls.GetListView().Items.Remove(favorItem);
                }
                _controls.GetListView().EndUpdate();

                if (indexOfItemToDelete != -1)
                {
                    // Example: five rows with the focused one at index 4, and rows 3 and 4
                    // deleted. Three rows remain, 4 is above 2, so focus moves to index 2, the new
                    // last row. If every row was removed, the clamp gives -1 and nothing is
                    // refocused.
                    if (indexOfItemToDelete > _controls.GetListView().Items.Count - 1)
                    {
                        indexOfItemToDelete = _controls.GetListView().Items.Count - 1;
                    }
                    if (indexOfItemToDelete > -1)
                    {
                        _controls.GetListView().FocusedItem = _controls.GetListView().Items[indexOfItemToDelete];
                        // The refocused row is selected too, so the UpdateState below keeps
                        // HasSelection true and the next delete can follow at once.
                        _controls.GetListView().FocusedItem.Selected = true;
                    }
                }
                UpdateState();
            }
        }
    }
}
