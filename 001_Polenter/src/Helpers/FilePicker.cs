/*
 * Shows a single-file open dialog starting in the given folder, with one all-files filter, and
 * returns the chosen path. The dialog itself requires that the file and its folder exist.
 */
using System.Windows.Forms;
using Polenter.ElvaVia.Properties;

namespace Helpers
{
    internal class FilePicker
    {
        public string PickFile(string folderPath)
        {
            using (OpenFileDialog diag = new OpenFileDialog())
            {
                diag.CheckFileExists = true;
                diag.CheckPathExists = true;
                diag.InitialDirectory = folderPath;
                diag.Multiselect = false;
                diag.SupportMultiDottedExtensions = true;
                diag.Title = Resources.SelectFileTitle;
                diag.ValidateNames = true;
                var filter = Resources.AllFilesText + @" (*.*)|*.*";
                diag.Filter = filter;
                diag.FilterIndex = 0;

                if (diag.ShowDialog() == DialogResult.OK)               
                {                    
                    return diag.FileName;
                }
            }
            // Cancelling gives an empty string, not null, which callers treat as nothing picked.
            return string.Empty;
        }
    }
}
