namespace Polenter.ElvaVia
{
    /// <summary>
    /// Typ eines Eintrags.
    /// Wichtig. Werte von Datei=1, Verzeichnis=2
    /// </summary>
    public enum FavorType
    {
        /// <summary>
        /// The numbers matter: FavorItemCollection sorts on Unknown=0, File=1, Directory=2.
        /// </summary>
        Unknown,
        File,
        Directory
    };
}
