using System;
using System.Diagnostics;
using System.IO;

namespace Polenter.ElvaVia.Logging
{
    /// <summary>
    /// Sends all Trace output to ElvaVia.log in Polenter\ElvaVia under the common application
    /// data folder.
    /// </summary>
    public static class Log
    {
        private static bool _initialized;
       
        /// <summary>
        /// Initially inits log.
        /// </summary>
        public static void Initialize()
        {
            // The flag keeps repeated calls from adding a second listener, which would write every
            // line twice.
            if (!_initialized)
            {
                //check directory
                var logFolder = GetLogFolder();
                if(!Directory.Exists(logFolder))
                {
                    Directory.CreateDirectory(logFolder);
                }
                
                //create listener
                var listener = new TextWriterTraceListener(GetLogPath());
                //add listener to collection
                Trace.Listeners.Add(listener);
                // Each line is written at once, so the log is complete even when the installer
                // ends without closing the listener.
                Trace.AutoFlush = true;

                _initialized = true;
            }

        }

        /// <summary>
        /// Returns fullpath to log folder.
        /// </summary>
        private static string GetLogFolder()
        {
            var commonFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var result= Path.Combine(commonFolder, @"Polenter\ElvaVia");
            return result;
        }
        
        private static string GetLogPath()
        {
            var result = Path.Combine(GetLogFolder(), "ElvaVia.log");
            return result;
        }

    }
}
