/*
 * Base command whose Execute ignores the message until a subclass overrides it.
 */
using UnityEngine;

namespace LuaFramework
{
    public class ControllerCommand : ICommand
    {
        public ControllerCommand() { }

        public virtual void Execute(IMessage message) { }
    }
}
