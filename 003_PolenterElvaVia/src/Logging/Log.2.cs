/*
 * Sends all Trace output to ElvaVia.log in the Polenter\ElvaVia folder under common application
 * data, and creates that folder first if it is missing.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Polenter.ElvaVia.Logging
{
	public static class Log
	{
		private static bool _initialized;

		public static void Initialize()
		{
			// The flag stops a second listener from being added, which would write each line
			// twice.
			if (!_initialized)
			{
				string folder = GetLogFolder();
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}

				TextWriterTraceListener listener = new TextWriterTraceListener(GetLogPath());
				Trace.Listeners.Add(listener);
				// AutoFlush writes each trace line straight to the file, so the log holds
				// everything written up to an abrupt exit.
				Trace.AutoFlush = true;

				_initialized = true;
			}
		}

		private static string GetLogFolder()
		{
			return Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
				@"Polenter\ElvaVia");
		}

		private static string GetLogPath()
		{
			return Path.Combine(
				GetLogFolder(),
				"ElvaVia.log");
		}
	}
}
