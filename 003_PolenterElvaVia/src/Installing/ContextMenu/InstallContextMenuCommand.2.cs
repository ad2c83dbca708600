/*
 * Registers the context menu extension, and unregisters it on rollback.
 */
namespace Polenter.ElvaVia.Installing.ContextMenu
{
	public class InstallContextMenuCommand : ContextMenuCommandBase
	{
		private bool _executed;

		protected override void CommitCore()
		{
			// Do nothing
		}

		protected override void ExecuteCore()
		{
			StartRegisterTool("-i");
			// The flag is set only after the tool returns, so if starting the tool throws,
			// Rollback does nothing.
			_executed = true;
		}

		protected override void RollbackCore()
		{
			if (!_executed)
			{ return; }

			StartRegisterTool("-u");
		}
	}
}
