/*
 * Shows a folder browser that starts at the given folder and hides the new-folder button, then
 * returns the chosen path, or an empty string when the user cancels.
 */
using System.Windows.Forms;

namespace Helpers
{
	internal class FolderPicker
	{
        public string ChooseFolder(string defaultFolder)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = Polenter.ElvaVia.Properties.Resources.SelectFolderText;
                dialog.SelectedPath = defaultFolder;
                dialog.ShowNewFolderButton = false;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.SelectedPath;
                }

                return string.Empty;
            }
        }
	}
}
