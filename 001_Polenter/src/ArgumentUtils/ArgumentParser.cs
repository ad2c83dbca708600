using System.Collections.Generic;
using System.Linq;

namespace Polenter.ArgumentUtils
{
    /// <summary>
    /// Splits a command line into switches and their values
    /// </summary>
    public static class ArgumentParser
    {
        /// <summary>
        /// A switch starts with "/" or "-" and holds no other "/" or "\", so a path such as
        /// "/home/user" stays a value. Its key is its name in lower case ("/defaultFolder" gives
        /// "defaultfolder"), and its values are the arguments after it up to the next switch.
        /// Arguments before the first switch belong to no key and are dropped.
        /// </summary>
        public static IDictionary<string, string[]> Parse(string[] args)
        {
            var values = new Dictionary<string, List<string>>();
            List<string> current = null;
            foreach (var arg in args)
            {
                if (isSwitch(arg))
                {
                    var key = arg.Substring(1).ToLowerInvariant();
                    if (!values.TryGetValue(key, out current))
                    {
                        current = new List<string>();
                        values.Add(key, current);
                    }
                }
                else if (current != null)
                {
                    current.Add(arg);
                }
            }
            return values.ToDictionary(pair => pair.Key, pair => pair.Value.ToArray());
        }

        private static bool isSwitch(string arg)
        {
            return arg.Length > 1 && (arg[0] == '/' || arg[0] == '-') && arg.IndexOfAny(new[] { '/', '\\' }, 1) < 0;
        }
    }
}
