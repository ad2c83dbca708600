/*
 * Base for installer steps: the public Execute, Rollback and Commit each write a trace line, call
 * the subclass's Core method and then write a second line, so a missing closing line in the log
 * marks the step that threw.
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


        public void Execute()
        {
            Trace.WriteLine("Executing " + ToString());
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

        /// <summary>
        /// Directory containing the assembly file that holds this code; the command bases use it to
        /// find the extension DLLs beside it.
        /// </summary>
        public static string GetCurrentPath()
        {
            var dllFilename = Assembly.GetExecutingAssembly().Location;
            var result = Path.GetDirectoryName(dllFilename);
            return result;
        }

    }
}
