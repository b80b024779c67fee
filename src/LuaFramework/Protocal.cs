/*
 * Integer codes for connection events: connect, exception and disconnect.
 */
namespace LuaFramework {
    public class Protocal {
		public const int Connect = 101;
		public const int Exception = 102;
		public const int Disconnect = 103;
    }
}
