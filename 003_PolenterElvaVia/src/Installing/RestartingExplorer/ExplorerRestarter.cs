using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Polenter.ElvaVia.Installing.RestartingExplorer
{
    /// <summary>
    /// Kills every Explorer process, then waits up to about 10 s for an explorer process to appear
    /// again; it never starts one itself.
    /// </summary>
    public static class ExplorerRestarter
    {
        private const string _explorerProcessName = "explorer";
        private static Thread _restartingThread;

        /// <summary>
        /// The work runs on a background thread so the calling window keeps responding. The caller
        /// still waits up to 20 s in Join, and if the thread is still running then, it does not
        /// keep the process alive.
        /// </summary>
        public static void RestartExplorer()
        {
            Trace.WriteLine("Restaring Explorer");
            //Wir laufen in einem Hintergrund Thread damit unser Fenster nicht hangt.
            _restartingThread = new Thread(restartExplorerCore);
            // WaitHandle.WaitAll with several handles is not supported on an STA thread, hence
            // MTA.
            _restartingThread.SetApartmentState(ApartmentState.MTA);
            _restartingThread.IsBackground = true;
            _restartingThread.Start();
            Thread.Sleep(0);
            _restartingThread.Join(20000);
        }

        private static void restartExplorerCore()
        {
            var explorerProcesses = getExplorerProcesses();
            var waitHandles = new List<WaitHandle>();

            // Each process is killed on a pool thread so all kills proceed in parallel.
            foreach (var process in explorerProcesses)
            {
                var killer = new ProcessKiller(process);
                waitHandles.Add(killer.Kill());
            }
            // Returns once every killer has signalled, whether its kill worked or not; WaitAll
            // accepts at most 64 handles and refuses none, so with no Explorer running nothing is awaited.
            if (waitHandles.Count > 0)
            {
                WaitHandle.WaitAll(waitHandles.ToArray());
            }
            waitUntilExplorerIsStarted();
        }

        /// <summary>
        /// Polls every 500 ms until an explorer process exists or 10 s have passed; the first check
        /// comes only after one sleep.
        /// </summary>
        private static void waitUntilExplorerIsStarted()
        {
            var stopwatch = Stopwatch.StartNew();
            do
            {
                //Wir warten bis Explorer neu gestartet ist.
                Thread.Sleep(500);
            } while (getExplorerProcesses().Count == 0 && stopwatch.ElapsedMilliseconds < 10000);
        }

        private static IList<Process> getExplorerProcesses()
        {
            var result = new List<Process>();
            var processes = Process.GetProcesses();
            foreach (var process in processes)
            {
                // Prefix match, so any process whose name starts with "explorer" is collected and
                // killed.
                if (process.ProcessName.StartsWith(_explorerProcessName, StringComparison.CurrentCultureIgnoreCase))
                {
                    result.Add(process);
                }
            }
            return result;
        }

        #region Nested type: ProcessKiller

        /// <summary>
        /// Kills one process on a pool thread and signals its handle when finished, even when the
        /// kill throws.
        /// </summary>
        private class ProcessKiller
        {
            private readonly Process _process;
            private EventWaitHandle _waitHandle;

            public ProcessKiller(Process process)
            {
                _process = process;
            }

            public Process Process
            {
                get { return _process; }
            }

            public WaitHandle Kill()
            {
                _waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
                ThreadPool.QueueUserWorkItem(killAsync);
                return _waitHandle;
            }

            private void killAsync(object state)
            {
                try
                {
                    //Einige Prozesse wie z.B. GWX.exe verhinden das der Prozess gekillt wird (ggf. muss Explorer neu gestartet werden).
                    //Bei Win 10 kommt es meistens beim kill die Exception "prozess hat nicht reagiert".
                    //Wenn nur Konsolenanwendung wie GWX.exe laufen, dann wird gar keine Exception geworfen., was ja OK ist
                    _process.Kill();
                    // Waits at most 10 s for the process to end. Exceptions are swallowed because
                    // some processes block the kill or report no response.
                    _process.WaitForExit(10000);
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Always set, otherwise WaitAll in restartExplorerCore would never return.
                    _waitHandle.Set();
                }
            }
        }

        #endregion
    }
}
