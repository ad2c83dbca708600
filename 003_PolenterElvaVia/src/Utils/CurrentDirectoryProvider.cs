/*
 * Returns the folder of the assembly file containing this code, not the process working directory.
 */
using System.IO;
using System.Reflection;

namespace Polenter.ElvaVia.Utils
{
    public static class CurrentDirectoryProvider
    {
        public static string GetCurrentFolder()
        {
            var location = Assembly.GetExecutingAssembly().Location;
            return Path.GetDirectoryName(location);
        }
    }
}
