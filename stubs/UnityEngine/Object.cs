// Stand-in for UnityEngine.Object (Unity is not available here).
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : (other == null && !this); }

        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        /// <summary>
        /// This gives the type's short name, where Unity writes the full type name with its
        /// namespace.
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

        // A copy of a game object (with its children), or of a component's game object.
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject go)
            {
                GameObject copy = go.Clone(null);
                copy.SetActive(go.activeSelf);
                return copy as T;
            }
            Component c = original as Component;
            int index = c.gameObject.components.IndexOf(c);
            GameObject clone = Instantiate(c.gameObject);
            return clone.components[index] as T;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) go.transform.root.gameObject.keptOnLoad = true;
        }

        // Destroying an object is final; subclasses drop their own state here.
        internal virtual void OnDestroyed() { destroyed = true; }
    }
}
