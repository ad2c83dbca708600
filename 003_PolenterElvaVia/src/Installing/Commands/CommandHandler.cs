/*
 * Runs a list of installer commands as one unit: every command executes in list order, then every
 * command commits; any exception triggers a rollback and is then rethrown.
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
                if (_commands == null)
                {
                    _commands = new List<ICommand>();
                }
                return _commands;
            }
            set { _commands = value; }
        }

        public void ExecuteCommands()
        {
            try
            {
                foreach (var command in Commands)
                {
                    command.Execute();
                }
                foreach (var command in Commands)
                {
                    command.Commit();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error!");
                Trace.WriteLine(ex.Message);
                // Rollback reaches every command in list order, including those that never
                // executed, so each command's rollback must cope with that; the bare throw keeps
                // the original stack trace.
                foreach (var command in Commands)
                {
                    command.Rollback();
                }
                throw;
            }
        }
    }
}
