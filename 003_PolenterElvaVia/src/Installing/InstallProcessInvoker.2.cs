/*
 * Runs an external program without a window, logs its output and exit code, and blocks until the
 * program ends.
 */
using System.Diagnostics;

namespace Polenter.ElvaVia.Installing
{
	public static class InstallProcessInvoker
	{
		public static void StartProcess(string filename, string arguments)
		{
			Trace.WriteLine(string.Format("Starting \"{0}\" {1}", filename, arguments));

			ProcessStartInfo startInfo = new ProcessStartInfo(filename, arguments)
							{
								UseShellExecute = false,
								RedirectStandardOutput = true,
								CreateNoWindow = true
							};

			Process process = Process.Start(startInfo);

			// The output is read to the end before the wait, so a full output pipe cannot stall
			// the child. The exit code is only logged and does not raise an error.
			string processOutput = process.StandardOutput.ReadToEnd();
			Trace.WriteLine(processOutput);

			process.WaitForExit();
			Trace.WriteLine("ExitCode: " + process.ExitCode);
		}
	}
}
