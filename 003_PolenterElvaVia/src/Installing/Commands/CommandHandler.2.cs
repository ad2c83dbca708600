/*
 * Runs a list of commands as one unit. All commands execute in list order, then all commit; an
 * exception in either phase rolls back every command and is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Polenter.ElvaVia.Installing.Commands
{
	public class CommandHandler
	{
		private IList<ICommand> _commands;
		public IList<ICommand> Commands
		{
			get
			{
				// The list is created on first access, so setting null gives a fresh empty list.
				if (_commands == null)
				{ _commands = new List<ICommand>(); }
				return _commands;
			}
			set { _commands = value; }
		}

		public void ExecuteCommands()
		{
			try
			{
				// Execute each command
				foreach (ICommand cmd in Commands)
				{
					cmd.Execute();
				}

				// Commit each command
				foreach (ICommand cmd in Commands)
				{
					cmd.Commit();
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Error!");
				Trace.WriteLine(ex.Message);
				
				// Rollback runs on each command in list order, including commands that never
				// executed, so every RollbackCore must cope with that. An exception here replaces
				// the original one.
				foreach (ICommand cmd in Commands)
				{
					cmd.Rollback();
				}

				// Transport exception to caller
				throw;
			}
		}
	}
}
