/*
 * Deletes the license folder on execute. Rollback restores nothing, so a purged license stays
 * gone.
 */
using Polenter.ElvaVia.Installing.Commands;

namespace Polenter.ElvaVia.Installing.Licensing
{
	public class UninstallLicenseStorageCommand : CommandBase
	{
		protected override void ExecuteCore()
		{
			LicenseStorage storage = new LicenseStorage();
			storage.PurgeStorage();
		}

		protected override void RollbackCore()
		{
			// Nothing is done
		}

		protected override void CommitCore()
		{
			// Nothing is done
		}
	}
}
