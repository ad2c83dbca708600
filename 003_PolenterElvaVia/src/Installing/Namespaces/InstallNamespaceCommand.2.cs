/*
 * Registers the namespace extension, and unregisters it on rollback.
 */
namespace Polenter.ElvaVia.Installing.Namespaces
{
	public class InstallNamespaceCommand : NamespaceCommandBase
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
