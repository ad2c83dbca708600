/*
 * Unregisters the context menu extension. Rollback registers it again without checking whether
 * Execute ran.
 */
namespace Polenter.ElvaVia.Installing.ContextMenu
{
	public class UninstallContextMenuCommand : ContextMenuCommandBase
	{
		protected override void CommitCore()
		{
		}

		protected override void ExecuteCore()
		{
			StartRegisterTool("-u");
		}

		protected override void RollbackCore()
		{
			StartRegisterTool("-i");
		}
	}
}
