/*
 * Turns parsed command-line arguments into a StartupOption and fills its DefaultUIPath. The option
 * type is chosen by a fixed order of keys. The default folder from the arguments is kept only if
 * it names an existing directory; otherwise the user's Personal folder is used, so every returned
 * option has a path set.
 */
using System.Collections.Generic;
using Polenter.ArgumentUtils;
using System.IO;
using System;

namespace Startup
{
    /// <summary>
    /// Command line argument processor
    /// </summary>
    internal class StartupResolver
    {
        #region Public

        /// <summary>
        /// Resolves the startup option from the command line arguments
        /// </summary>
        /// <param name="args"></param>        
        /// <returns></returns>
        public StartupOption Resolve(string[] args)
        {
            var parsedArgs = ArgumentParser.Parse(args);
            StartupOption startupOption = CreateStartupOption(parsedArgs);

            // Only the first value given for the default folder is used. The key present without a
            // value leaves the path unset, and the fallback below applies.
            if (parsedArgs.ContainsKey(ArgumentNames.DefaultPath) && parsedArgs[ArgumentNames.DefaultPath].Length > 0)
            {
                startupOption.DefaultUIPath = parsedArgs[ArgumentNames.DefaultPath][0];
            }

            // An empty path or one that is not an existing directory, such as a file path, is
            // replaced by the Personal folder.
            if (string.IsNullOrEmpty(startupOption.DefaultUIPath) || !Directory.Exists(startupOption.DefaultUIPath))
            {
                startupOption.DefaultUIPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            return startupOption;
        }

        #endregion

        #region Private

        private static StartupOption CreateStartupOption(IDictionary<string, string[]> parsedArgs)
        {
            // Order matters: addfile wins over addfolder, which wins over add. For example,
            // passing both addfile and add gives OpenFileStartup and ignores the add path. An add
            // key without a value falls through to DefaultStartup.
            if (parsedArgs.ContainsKey(ArgumentNames.AddFile))
            {
                return new OpenFileStartup();
            }

            if (parsedArgs.ContainsKey(ArgumentNames.AddFolder))
            {
                return new OpenFolderStartup();
            }

            if (parsedArgs.ContainsKey(ArgumentNames.AddFileFolder) && parsedArgs[ArgumentNames.AddFileFolder].Length > 0)
            {
                var startupOption = new AddFavoriteStartup();
                startupOption.AddFileFolder = parsedArgs[ArgumentNames.AddFileFolder][0];
                return startupOption;
            }

            return new DefaultStartup();
        }

        #endregion

        #region Internal classes

        private class ArgumentNames
        {
            /// <summary>
            /// These are the exact keys looked up in the parsed dictionary.
            /// </summary>
            public const string AddFile = "addfile";
            public const string AddFolder = "addfolder";
            public const string AddFileFolder = "add";
            public const string DefaultPath = "defaultfolder";
        }

        #endregion
    }
}
