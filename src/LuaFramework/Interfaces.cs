/*
 * Empty markers for managers and messages, and one-method message handlers for views and commands.
 */
namespace LuaFramework
{
    public interface IManager { }

    public interface IMessage { }

    public interface IView
    {
        void OnMessage(IMessage message);
    }

    public interface ICommand
    {
        void Execute(IMessage message);
    }
}
