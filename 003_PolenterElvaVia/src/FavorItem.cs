/*
 * Plain data holder for one favourite entry: its display name, its file-system path and whether it
 * is a file or a directory; FavorItemCollection matches entries by path and sorts them by type and
 * name.
 */
namespace Polenter.ElvaVia
{
    /// <summary>
    /// Element, welches für einen ComboBox Eintrag steht.
    /// </summary>
    public class FavorItem
    {
        private string _path;
        private string _name;

        /// <summary>
        /// Typ des Eintrag (Datei oder Verzeichnis)
        /// </summary>
        public FavorType FavorType { get; set;}

        /// <summary>
        /// Never yields null: a null stored through the setter is replaced by an empty string on
        /// first read, and Path below works the same way.
        /// </summary>
        public string Name
        {
            get
            {
                if (_name==null)
                {
                    _name = string.Empty;
                }
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string Path
        {
            get
            {
                if (_path==null)
                {
                    _path = string.Empty;
                }
                return _path;
            }
            set
            {
                _path = value;
            }
        }
    }
}
