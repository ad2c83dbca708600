/*
 * Installer step that deletes the license folder with all its files; rollback and commit do
 * nothing, so the deletion is permanent.
 */
using Polenter.ElvaVia.Installing.Commands;

namespace Polenter.ElvaVia.Installing.Licensing
{
    public class UninstallLicenseStorageCommand : CommandBase
    {
        protected override void ExecuteCore()
        {
            var storage=new LicenseStorage();
            storage.PurgeStorage();
        }

        protected override void RollbackCore()
        {
        }

        protected override void CommitCore()
        {
        }
    }
}
