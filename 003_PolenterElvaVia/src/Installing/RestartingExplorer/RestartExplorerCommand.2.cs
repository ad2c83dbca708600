/*
 * Restarts Explorer on execute. Commit and rollback do nothing, so a restart is never undone.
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
