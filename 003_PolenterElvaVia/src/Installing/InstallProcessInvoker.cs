/*
 * Runs an external tool without a window and waits for it, writing its standard output and exit
 * code to the trace log.
 */
using System.Diagnostics;

namespace Polenter.ElvaVia.Installing
{
    public static class InstallProcessInvoker
    {
        public static void StartProcess(string filename, string arguments)
        {
            Trace.WriteLine(string.Format("Starting \"{0}\" {1}", filename, arguments));
            var psi = new ProcessStartInfo(filename, arguments)
                          {
                              UseShellExecute = false,
                              RedirectStandardOutput = true,
                              CreateNoWindow = true,
                          };
            using (var proc = Process.Start(psi))
            {
                // Output is read to the end before WaitForExit, so a full output pipe cannot block
                // the child; a nonzero exit code is only logged and raises no error.
                var output = proc.StandardOutput.ReadToEnd();
                //use and write to log
                Trace.WriteLine(output);
                proc.WaitForExit();
                Trace.WriteLine("ExitCode: " + proc.ExitCode);
            }
        }
    }
}
