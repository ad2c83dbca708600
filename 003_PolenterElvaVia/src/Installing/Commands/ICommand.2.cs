/*
 * Defines the steps CommandHandler runs: execute, then commit on success or roll back on failure.
 */
namespace Polenter.ElvaVia.Installing.Commands
{
	public interface ICommand
	{
		void Execute();

		void Rollback();

		void Commit();
	}
}
