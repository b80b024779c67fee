/// <summary>
/// Exposes .NET NetworkInterface objects to Lua scripts through the tolua binding layer. Register
/// opens a class entry for NetworkInterface with System.Object as its base, binds four methods, a
/// __tostring metamethod and eight read-only properties, then closes the entry with EndClass. Each
/// bound function is a static callback that reads the instance from Lua stack slot 1, calls the
/// matching NetworkInterface member, pushes one result and returns 1 as the count of pushed values.
/// Each callback catches exceptions and hands them to toluaL_exception, and the property getters
/// turn a nil instance into an index-on-nil message.
/// </summary>
public class System_Net_NetworkInformation_NetworkInterfaceWrap
{
	/// <summary>
	/// Registrations between BeginClass and EndClass attach to the NetworkInterface class table, so
	/// any new member must be registered before EndClass.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Net.NetworkInformation.NetworkInterface), typeof(System.Object));
		L.RegFunction("GetIPProperties", GetIPProperties);
		L.RegFunction("GetIPv4Statistics", GetIPv4Statistics);
		L.RegFunction("GetPhysicalAddress", GetPhysicalAddress);
		L.RegFunction("Supports", Supports);
		// Lets tostring() on an instance go through the shared ToLua.op_ToString handler instead
		// of a wrapper in this class.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Passing null as the setter leaves these properties read-only from Lua, matching the
		// get-only members they wrap.
		L.RegVar("Description", get_Description, null);
		L.RegVar("Id", get_Id, null);
		L.RegVar("IsReceiveOnly", get_IsReceiveOnly, null);
		L.RegVar("Name", get_Name, null);
		L.RegVar("NetworkInterfaceType", get_NetworkInterfaceType, null);
		L.RegVar("OperationalStatus", get_OperationalStatus, null);
		L.RegVar("Speed", get_Speed, null);
		L.RegVar("SupportsMulticast", get_SupportsMulticast, null);
		L.EndClass();
	}

	/// <summary>
	/// Marks the static method as a native-callable LuaCSFunction, which AOT platforms such as
	/// IL2CPP need in order to build an entry point that Lua can call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetIPProperties(System.IntPtr L)
	{
		try
		{
			// Exactly one argument, the instance itself, as with colon syntax
			// nic:GetIPProperties(); a dot call with no self gives a count of 0 and is rejected
			// before any work.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject takes slot 1 as the instance and checks it against the NetworkInterface
			// type before the cast.
			System.Net.NetworkInformation.NetworkInterface obj = (System.Net.NetworkInformation.NetworkInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Net.NetworkInformation.NetworkInterface));
			System.Net.NetworkInformation.IPInterfaceProperties o = obj.GetIPProperties();
			// IPInterfaceProperties is a reference type, so it goes to Lua as a wrapped object
			// through PushObject.
			LuaInterface.ToLua.PushObject(L, o);
			// Tells Lua how many results were pushed, here the single object.
			return 1;
		}
		catch(System.Exception e)
		{
			// Converts the caught exception into a Lua error rather than letting it unwind across
			// the native call boundary.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetIPv4Statistics(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Net.NetworkInformation.NetworkInterface obj = (System.Net.NetworkInformation.NetworkInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Net.NetworkInformation.NetworkInterface));
			System.Net.NetworkInformation.IPv4InterfaceStatistics o = obj.GetIPv4Statistics();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPhysicalAddress(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Net.NetworkInformation.NetworkInterface obj = (System.Net.NetworkInformation.NetworkInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Net.NetworkInformation.NetworkInterface));
			System.Net.NetworkInformation.PhysicalAddress o = obj.GetPhysicalAddress();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Supports(System.IntPtr L)
	{
		try
		{
			// Two arguments are required: the instance and a component value, as in
			// nic:Supports(component).
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Net.NetworkInformation.NetworkInterface obj = (System.Net.NetworkInformation.NetworkInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Net.NetworkInformation.NetworkInterface));
			// Slot 2 is read with CheckObject against the enum type and then unboxed by the cast.
			System.Net.NetworkInformation.NetworkInterfaceComponent arg0 = (System.Net.NetworkInformation.NetworkInterfaceComponent)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Net.NetworkInformation.NetworkInterfaceComponent));
			System.Boolean o = obj.Supports(arg0);
			// The bool result maps directly to a Lua boolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Description(System.IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil instance apart from a failure
		// inside the property.
		object o = null;

		try
		{
			// ToObject does no type check, unlike CheckObject in the methods; a wrong type
			// surfaces as an InvalidCastException on the cast below and is reported with its own
			// message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Net.NetworkInformation.NetworkInterface obj = (System.Net.NetworkInformation.NetworkInterface)o;
			System.String ret = obj.Description;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// When slot 1 was nil, o is null and the dereference throws; the message is then
			// replaced with Lua-style index-on-nil text, as for nil.Description in plain Lua.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Description on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Id(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Net.NetworkInformation.NetworkInterface obj = (System.Net.NetworkInformation.NetworkInterface)o;
			System.String ret = obj.Id;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Id on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsReceiveOnly(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Net.NetworkInformation.NetworkInterface obj = (System.Net.NetworkInformation.NetworkInterface)o;
			System.Boolean ret = obj.IsReceiveOnly;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsReceiveOnly on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Net.NetworkInformation.NetworkInterface obj = (System.Net.NetworkInformation.NetworkInterface)o;
			System.String ret = obj.Name;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_NetworkInterfaceType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Net.NetworkInformation.NetworkInterface obj = (System.Net.NetworkInformation.NetworkInterface)o;
			System.Net.NetworkInformation.NetworkInterfaceType ret = obj.NetworkInterfaceType;
			// Enum results go through the generic ToLua.Push overload rather than a primitive
			// push.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NetworkInterfaceType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_OperationalStatus(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Net.NetworkInformation.NetworkInterface obj = (System.Net.NetworkInformation.NetworkInterface)o;
			System.Net.NetworkInformation.OperationalStatus ret = obj.OperationalStatus;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OperationalStatus on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Speed(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Net.NetworkInformation.NetworkInterface obj = (System.Net.NetworkInformation.NetworkInterface)o;
			System.Int64 ret = obj.Speed;
			// Speed is an Int64, so it uses tolua_pushint64 instead of the string and boolean
			// pushes used by the other getters.
			LuaInterface.LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Speed on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SupportsMulticast(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Net.NetworkInformation.NetworkInterface obj = (System.Net.NetworkInformation.NetworkInterface)o;
			System.Boolean ret = obj.SupportsMulticast;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// Same nil handling as the other getters; only the property name in the message
			// differs.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SupportsMulticast on a nil value" : e.Message);
		}
	}
}
