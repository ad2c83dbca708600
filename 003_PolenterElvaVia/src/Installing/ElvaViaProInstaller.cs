/*
 * Installer class run by the .NET installer framework: installing registers the context-menu and
 * namespace extensions and then restarts Explorer, and uninstalling unregisters both, deletes the
 * license folder and restarts Explorer. Each sequence runs through a CommandHandler, so a failing
 * step rolls back that sequence's commands and the exception reaches the framework.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using Polenter.ElvaVia.Installing.Commands;
using Polenter.ElvaVia.Installing.ContextMenu;
using Polenter.ElvaVia.Installing.Licensing;
using Polenter.ElvaVia.Installing.Namespaces;
using Polenter.ElvaVia.Installing.RestartingExplorer;
using Polenter.ElvaVia.Logging;

namespace Polenter.ElvaVia.Installing
{

    /// <summary>
    /// RunInstaller(true) lets the install tooling find and create this class in the assembly.
    /// </summary>
    [RunInstaller(true)]
    public class ElvaViaProInstaller : Installer
    {
        private IContainer components;

        public ElvaViaProInstaller()
        {
            InitializeComponent();
            // Logging starts here, before any step runs, so the trace lines of every later step
            // reach the log file.
            Log.Initialize();
        }

        //http://msdn.microsoft.com/en-us/library/vstudio/ms183064(v=vs.100).aspx
        public override void Install(IDictionary stateSaver)
        {
            //http://msdn.microsoft.com/de-ch/library/vstudio/50614e95(v=vs.100).aspx
            base.Install(stateSaver);
            Trace.WriteLine("Installing " + System.DateTime.Now);
            var handler=new CommandHandler();
            ICommand command=new InstallContextMenuCommand();
            handler.Commands.Add(command);
            command=new InstallNamespaceCommand();
            handler.Commands.Add(command);
            // Explorer restarts last, after both registrations have run.
            command=new RestartExplorerCommand();
            handler.Commands.Add(command);
            handler.ExecuteCommands();
        }

        /// <summary>
        /// Commit and Rollback only write a trace line; no state is saved in the dictionaries, so a
        /// framework-level rollback after a successful Install does not undo the registrations.
        /// </summary>
        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
            Trace.WriteLine("Committing");
        }

        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
            Trace.WriteLine("Rollback");
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            Trace.WriteLine("Uninstalling " + System.DateTime.Now);
            var handler=new CommandHandler();
            ICommand command=new UninstallContextMenuCommand();
            handler.Commands.Add(command);
            command=new UninstallNamespaceCommand();
            handler.Commands.Add(command);
            // Deleting the license folder has no rollback, so the folder stays deleted even if the
            // later Explorer restart fails.
            command=new UninstallLicenseStorageCommand();
            handler.Commands.Add(command);
            command = new RestartExplorerCommand();
            handler.Commands.Add(command);
            handler.ExecuteCommands();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
