/*
 * Base view whose virtual OnMessage does nothing until a subclass overrides it.
 */
using UnityEngine;

namespace LuaFramework
{
    public class View : Base, IView
    {

        public View() { }

        public virtual void OnMessage(IMessage message)
        {
        }

    }
}
