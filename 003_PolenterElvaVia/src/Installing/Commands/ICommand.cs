/*
 * Contract for one installer step that CommandHandler executes, commits or rolls back.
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
