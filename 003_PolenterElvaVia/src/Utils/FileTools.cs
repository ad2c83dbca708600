using System;
using System.IO;

namespace Polenter.ElvaVia.Utils
{
    public class FileTools
    {
    /// <summary>
    /// If an file is used returns this filename without extension.
    /// If an directory is used returns this directory.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public string GetShortFilename(string path)
    {
        //Es kann sein, dass wir aufgerufen werden bevor der Fokus auf das neue Element gesetzt ist.
        //Dann steht im Pfad ein Name was wir in einem ComboBox sehen wollen.
        if (!PathExists(path))
        {
            // A path not on disk, such as a typed name, yields an empty string.
            return string.Empty;
        }
        var rootPath = Path.GetPathRoot(path);
        // A drive root like "C:\" comes back unchanged, because GetFileName would give an empty
        // string for it.
        if (StringComparer.CurrentCultureIgnoreCase.Compare(rootPath, path) ==0)
        {
            return path;
        }
        // Shortcuts show without ".lnk", e.g. "Notes.lnk" gives "Notes"; other files keep their
        // extension.
        if (path.EndsWith(".lnk",System.StringComparison.CurrentCultureIgnoreCase))
        {
            return Path.GetFileNameWithoutExtension(path);
        }
        return Path.GetFileName(path);
    }

    public string GetDirectory(string path)
    {
        // Null, empty or whitespace input comes back as given instead of reaching
        // GetDirectoryName.
        if(string.IsNullOrWhiteSpace(path))
        {
            return path;
        }
        var result=Path.GetDirectoryName(path);
        return result;
    }

    public bool PathExists(string path)
    {
        return File.Exists(path) || Directory.Exists(path);
    }
}
}
