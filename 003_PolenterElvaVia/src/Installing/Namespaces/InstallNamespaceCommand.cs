namespace Polenter.ElvaVia.Installing.Namespaces
{
    /// <summary>
    /// Registers the namespace extension with "-i"; rollback unregisters it only once it was registered;
    /// Commit has nothing to finalize.
    /// </summary>
    public class InstallNamespaceCommand : NamespaceCommandBase
    {
        private bool _executed;

        protected override void CommitCore()
        {
        }


        protected override void ExecuteCore()
        {
            StartRegisterTool("-i");
            _executed = true;
        }

        protected override void RollbackCore()
        {
            if(_executed)
            {
                StartRegisterTool("-u");
            }
        }
    }
}
