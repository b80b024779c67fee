namespace LuaFramework
{
    /// <summary>
    /// Registered by the facade as "TimeManager"; the client calls none of its members.
    /// </summary>
    public class TimerManager : Manager
    {
    }
}
