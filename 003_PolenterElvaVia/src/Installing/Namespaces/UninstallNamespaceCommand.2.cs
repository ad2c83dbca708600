/*
 * Unregisters the namespace extension. Rollback registers it again without checking whether
 * Execute ran.
 */
namespace Polenter.ElvaVia.Installing.Namespaces
{
	public class UninstallNamespaceCommand : NamespaceCommandBase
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
