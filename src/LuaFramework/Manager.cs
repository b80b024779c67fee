/*
 * Base manager type whose Start and Update are left empty.
 */
using UnityEngine;

namespace LuaFramework
{
    public class Manager : Base, IManager
    {
        public Manager() { }
        void Start()
        {
        }

        void Update()
        {
        }
    }
}
