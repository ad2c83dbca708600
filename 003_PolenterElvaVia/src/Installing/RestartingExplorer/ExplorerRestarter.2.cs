using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Polenter.ElvaVia.Installing.RestartingExplorer
{
	/// <summary>
	/// Kills every explorer process and waits for one to appear again.
	/// </summary>
	public static class ExplorerRestarter
	{
		private const string _explorerProcessName = "explorer";

		private static Thread _restartingThread;

		/// <summary>
		/// The caller waits at most 20 seconds. After a timeout the background thread keeps
		/// working, but it cannot keep the process alive.
		/// </summary>
		public static void RestartExplorer()
		{
			Trace.WriteLine("Restaring Explorer");

			_restartingThread = new Thread(restartExplorerCore);
			// WaitHandle.WaitAll with several handles throws on an STA thread, so this thread must
			// be MTA.
			_restartingThread.SetApartmentState(ApartmentState.MTA);
			_restartingThread.IsBackground = true;
			_restartingThread.Start();

			Thread.Sleep(0);
			// wait max 20 seconds
			_restartingThread.Join(20000);
		}

		private static void restartExplorerCore()
		{
			// Names are matched by prefix, ignoring case, so any process whose name starts with
			// "explorer" is killed.
			IList<Process> explorerProcesses = getExplorerProcesses();
			List<WaitHandle> waitHandles = new List<WaitHandle>();

			foreach (Process process in explorerProcesses)
			{
				ProcessKiller killer = new ProcessKiller(process);
				waitHandles.Add(killer.Kill());
			}

			// it seems to be better if a single process is exiting. So we wait until all processes
			// have exited
			WaitHandle.WaitAll(waitHandles.ToArray());

			waitUntilExplorerIsStarted();
		}

		/// <summary>
		/// Sleeps at least once, then polls every 500 ms. It stops when an explorer process exists
		/// or after about 10 seconds, and it returns either way.
		/// </summary>
		private static void waitUntilExplorerIsStarted()
		{
			Stopwatch timer = Stopwatch.StartNew();
			// wait until explorer is started or max 10 seconds
			do
			{
				Thread.Sleep(500);
			}
			while (getExplorerProcesses().Count == 0 && timer.ElapsedMilliseconds < 10000);
		}

		private static IList<Process> getExplorerProcesses()
		{
			List<Process> result = new List<Process>();

			Process[] processes = Process.GetProcesses();
			foreach (Process process in processes)
			{
				if (process.ProcessName.StartsWith(_explorerProcessName, StringComparison.CurrentCultureIgnoreCase))
				{
					result.Add(process);
				}
			}

			return result;
		}

		private class ProcessKiller
		{
			private EventWaitHandle _waitHandle;
			private readonly Process _process;

			public ProcessKiller(Process process)
			{
				_process = process;
			}

			public Process Process
			{
				get { return _process; }
			}

			/// <summary>
			/// The kill runs on a thread-pool thread. The returned handle is set when the kill
			/// finishes, whether it succeeded or not.
			/// </summary>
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
					_process.Kill();
					// wait for max 10 seconds. It seems to be better to wait a bit until
					// a process has exited.
					_process.WaitForExit(10000);
				}
				catch (Exception)
				{
					// there is nothing we can do
				}
				finally
				{
					// The handle is set in finally, so WaitAll never hangs on a kill that threw.
					_waitHandle.Set();
				}
			}
		}
	}
}
