/*
 * Installer step that restarts Explorer, waiting at most 20 seconds; rollback and commit do
 * nothing, so the restart is never undone.
 */
using Polenter.ElvaVia.Installing.Commands;

namespace Polenter.ElvaVia.Installing.RestartingExplorer
{
    public class RestartExplorerCommand : CommandBase
    {
        protected override void ExecuteCore()
        {
            ExplorerRestarter.RestartExplorer();
        }

        protected override void RollbackCore()
        {
        }

        protected override void CommitCore()
        {
        }
    }
}
