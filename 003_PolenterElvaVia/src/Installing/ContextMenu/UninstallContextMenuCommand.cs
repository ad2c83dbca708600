/*
 * Unregisters the context-menu extension with "-u"; rollback re-registers it with "-i"
 * unconditionally, and commit does nothing.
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
