namespace LuaFramework
{
    /// <summary>
    /// Registered by the facade as "ObjectPoolManager"; the client calls none of its members.
    /// </summary>
    public class ObjectPoolManager : Manager
    {
    }
}
