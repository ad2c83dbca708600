/*
 * A dialog that shows a proposed favorite's name and path and lets the user rename it. On OK, it
 * yields a new item made from the edited name and the unchanged path. The fields are filled only
 * after Load has finished. Closing with OK is refused until NameValidator accepts the name, so
 * ShowDialog returns OK only with a non-empty name.
 */
using System;
using System.Windows.Forms;
using Helpers;
using Polenter.ElvaVia.Favorites;
using Polenter.ElvaVia.Properties;

namespace Polenter.ElvaVia
{
    /// <summary>
    /// Form used to add new favorite
    /// </summary>
    internal partial class AddFavoriteForm : Form
    {
        private readonly FavorItem _favorItem;

        #region Constructors and destructors

        public AddFavoriteForm(FavorItem favorItem)
        {
            InitializeComponent();
            _favorItem = favorItem;            
        }

        #endregion

        private void FillUI(FavorItem favorItem)
        {
            _textBoxName.Text = favorItem.Name;
            _labelPath.Text = favorItem.Path;
            // The caption changes only for File and Directory; any other type keeps the caption
            // set in the designer.
            switch (favorItem.FavorType)
            {
                case FavorType.File:
                    Text = Resources.AddFileTitle;
                    break;
                case FavorType.Directory:
                    Text = Resources.AddFolderTitle;
                    break;
            }
        }

        /// <summary>
        /// On load
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // BeginInvoke posts the fill so it runs after Load returns. DoEvents then lets already
            // queued messages be handled before the fields are set.
            BeginInvoke(new MethodInvoker(() =>
            {
                Application.DoEvents();
                FillUI(_favorItem);
            }));
        }

        /// <summary>
        /// Creates the favor item from the entered name and path
        /// </summary>
        /// <returns>The added favor item.</returns>
        public FavorItem CreateItem()
        {
            // The name is whatever the user typed, while the path is read back from the label that
            // FillUI set from the original item.
            return Polenter.ElvaVia.Favorites.FavorItemFactory.CreateFavorItem(_textBoxName.Text, _labelPath.Text);
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is checked; Cancel and the close box pass unchecked. Setting
            // e.Cancel keeps the dialog open with the typed text, so the user can correct it.
            if (DialogResult == DialogResult.OK)
            {
                var validator = new NameValidator();
                try
                {
                      validator.Validate(_textBoxName.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resources.InvalidNameCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    e.Cancel = true;
                }
                
            }
        }
    }
}
