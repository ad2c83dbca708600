/*
 * Serves as the base for install steps. The public Execute, Rollback and Commit methods each write
 * a trace line before and after they call the matching abstract Core method, which subclasses
 * supply.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Polenter.ElvaVia.Installing.Commands
{
	public abstract class CommandBase : ICommand
	{
		protected abstract void ExecuteCore();

		protected abstract void RollbackCore();

		protected abstract void CommitCore();

		#region ICommand Members

		public void Execute()
		{
			Trace.WriteLine("Executing " + ToString());

			// If the Core method throws, the closing trace line is skipped and the exception goes
			// to the caller, such as CommandHandler.
			ExecuteCore();

			Trace.WriteLine("Executed  " + ToString());
		}

		public void Rollback()
		{
			Trace.WriteLine("Rollbacking " + ToString());

			RollbackCore();

			Trace.WriteLine("Rollbacked  " + ToString());
		}

		public void Commit()
		{
			Trace.WriteLine("Committing " + ToString());

			CommitCore();

			Trace.WriteLine("Committed  " + ToString());
		}

		#endregion

		/// <summary>
		/// Returns the folder of the assembly that holds this code, not the process's working
		/// directory.
		/// </summary>
		public static string GetCurrentPath()
		{
			string fullPathToAssembly = Assembly.GetExecutingAssembly().Location;
			string fullPath = Path.GetDirectoryName(fullPathToAssembly);
			return fullPath;
		}
	}
}
