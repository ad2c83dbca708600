/*
 * Unregisters the namespace extension with "-u"; rollback re-registers it with "-i"
 * unconditionally, and commit does nothing.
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
