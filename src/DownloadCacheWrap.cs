/// <summary>
/// Exposes the static DownloadCache API to Lua scripts through ToLua. Register binds each entry
/// point into a DownloadCache class table on a LuaState, and from then on each call from Lua lands
/// in one of the private callbacks. Each callback reads its arguments off the Lua stack, forwards
/// them to the matching static DownloadCache member, pushes the result and returns how many values
/// it pushed. Overloaded members are chosen by argument count and types, and a managed exception is
/// turned into a Lua error instead of crossing into native code. The Send*Request callbacks hand
/// Lua a UnityWebRequest, and the matching Get* callbacks take it back as their first argument.
/// </summary>
public class DownloadCacheWrap
{
	public DownloadCacheWrap()
	{
	}
	/// <summary>
	/// The Lua-side name is the string passed to each RegFunction, so renaming a string here
	/// changes the script API, while renaming a C# callback does not.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the DownloadCache table with object as its base and no enclosing type.
		// The RegFunction and RegVar calls attach to that table only until EndClass closes it, so
		// new bindings must stay between the two calls.
		L.BeginClass(typeof(DownloadCache), typeof(object), default(System.Type));
		L.RegFunction("isCached", isCached);
		L.RegFunction("WriteDataToCache", WriteDataToCache);
		L.RegFunction("ReadDataFromCache", ReadDataFromCache);
		L.RegFunction("ClearCache", ClearCache);
		L.RegFunction("SendDataRequest", SendDataRequest);
		L.RegFunction("GetData", GetData);
		L.RegFunction("SendTextRequest", SendTextRequest);
		L.RegFunction("GetText", GetText);
		L.RegFunction("SendTextureRequest", SendTextureRequest);
		L.RegFunction("GetTexture", GetTexture);
		L.RegFunction("SendAudioClipRequest", SendAudioClipRequest);
		L.RegFunction("GetAudioClip", GetAudioClip);
		// New is the Lua constructor, and __tostring sends tostring() on a pushed DownloadCache
		// through ToLua's generic formatter.
		L.RegFunction("New", _CreateDownloadCache);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// No setter is passed, so baseCachePath can be read from Lua but has no assignment
		// handler.
		L.RegVar("baseCachePath", get_baseCachePath, default(LuaInterface.LuaCSFunction));
		L.EndClass();
	}
	/// <summary>
	/// MonoPInvokeCallback marks the method so that AOT builds can call it from native Lua code;
	/// every callback in this class carries it for that reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateDownloadCache(System.IntPtr L)
	{
		try
		{
			// Only a call with no arguments builds an instance. DownloadCache.New() pushes one
			// object and returns 1, while DownloadCache.New(x) reaches the error below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				DownloadCache obj = new DownloadCache();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			// luaL_throw raises a Lua error; its int return only satisfies the callback signature.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DownloadCache.New");
		}
		catch (System.Exception e)
		{
			// A managed exception, including one from the constructor, is converted to a Lua error
			// so that it does not unwind through the native Lua frames.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int isCached(System.IntPtr L)
	{
		try
		{
			// The count and the string checks raise a Lua error on a wrong count or type, which is
			// why no overload branch is needed here.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string paramName = LuaInterface.ToLua.CheckString(L, 1);
			string request = LuaInterface.ToLua.CheckString(L, 2);
			bool o = DownloadCache.isCached(paramName, request);
			// The bool from DownloadCache.isCached becomes a Lua boolean, the single result.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteDataToCache(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string paramName = LuaInterface.ToLua.CheckString(L, 1);
			// The payload is read as a byte buffer and sits between the two strings, so the
			// argument order is name, data, request.
			byte[] paramName2 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
			string request = LuaInterface.ToLua.CheckString(L, 3);
			DownloadCache.WriteDataToCache(paramName, paramName2, request);
			// Returns 0 because the write yields no value for Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ReadDataFromCache(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string paramName = LuaInterface.ToLua.CheckString(L, 1);
			string request = LuaInterface.ToLua.CheckString(L, 2);
			System.Byte[] o = DownloadCache.ReadDataFromCache(paramName, request);
			// The byte array goes through the System.Array overload of Push, not through a string
			// push.
			LuaInterface.ToLua.Push(L, (System.Array)o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClearCache(System.IntPtr L)
	{
		try
		{
			// Accepts no arguments at all; passing any raises a Lua error before the cache is
			// touched.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			DownloadCache.ClearCache();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SendDataRequest(System.IntPtr L)
	{
		try
		{
			// Overloads are picked by stack size plus a type check. SendDataRequest(url) takes the
			// first branch and SendDataRequest(url, request) the second, while a call with three
			// arguments falls through to the error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				string url;
				// ToString is used here instead of CheckString because CheckTypes has already
				// validated this slot.
				url = LuaInterface.ToLua.ToString(L, 1);
				UnityEngine.Networking.UnityWebRequest o = DownloadCache.SendDataRequest(url);
				// The request object is pushed as userdata so that Lua can hold it and later pass
				// it to GetData.
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(string)))
			{
				string url;
				url = LuaInterface.ToLua.ToString(L, 1);
				string request;
				request = LuaInterface.ToLua.ToString(L, 2);
				UnityEngine.Networking.UnityWebRequest o = DownloadCache.SendDataRequest(url, request);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DownloadCache.SendDataRequest");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetData(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Slot 1 must hold a UnityWebRequest, such as one returned by SendDataRequest; an
			// extra string selects the two-argument GetData overload.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Networking.UnityWebRequest)))
			{
				UnityEngine.Networking.UnityWebRequest www;
				// ToObject returns the managed object behind the userdata, and the cast is guarded
				// by the CheckTypes match above.
				www = (UnityEngine.Networking.UnityWebRequest)LuaInterface.ToLua.ToObject(L, 1);
				System.Byte[] o = DownloadCache.GetData(www);
				LuaInterface.ToLua.Push(L, (System.Array)o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Networking.UnityWebRequest), typeof(string)))
			{
				UnityEngine.Networking.UnityWebRequest www;
				www = (UnityEngine.Networking.UnityWebRequest)LuaInterface.ToLua.ToObject(L, 1);
				string request;
				request = LuaInterface.ToLua.ToString(L, 2);
				System.Byte[] o = DownloadCache.GetData(www, request);
				LuaInterface.ToLua.Push(L, (System.Array)o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DownloadCache.GetData");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SendTextRequest(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Uses the same url or url-plus-request dispatch as SendDataRequest; only the
			// DownloadCache member that is called differs.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				string url;
				url = LuaInterface.ToLua.ToString(L, 1);
				UnityEngine.Networking.UnityWebRequest o = DownloadCache.SendTextRequest(url);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(string)))
			{
				string url;
				url = LuaInterface.ToLua.ToString(L, 1);
				string request;
				request = LuaInterface.ToLua.ToString(L, 2);
				UnityEngine.Networking.UnityWebRequest o = DownloadCache.SendTextRequest(url, request);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DownloadCache.SendTextRequest");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetText(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Networking.UnityWebRequest)))
			{
				UnityEngine.Networking.UnityWebRequest www;
				www = (UnityEngine.Networking.UnityWebRequest)LuaInterface.ToLua.ToObject(L, 1);
				string o = DownloadCache.GetText(www);
				// The text comes back as a plain Lua string through lua_pushstring, not as
				// userdata.
				LuaInterface.LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Networking.UnityWebRequest), typeof(string)))
			{
				UnityEngine.Networking.UnityWebRequest www;
				www = (UnityEngine.Networking.UnityWebRequest)LuaInterface.ToLua.ToObject(L, 1);
				string request;
				request = LuaInterface.ToLua.ToString(L, 2);
				string o = DownloadCache.GetText(www, request);
				LuaInterface.LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DownloadCache.GetText");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SendTextureRequest(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Uses the same one-or-two-string dispatch as the other request callbacks, ending in
			// DownloadCache.SendTextureRequest.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				string url;
				url = LuaInterface.ToLua.ToString(L, 1);
				UnityEngine.Networking.UnityWebRequest o = DownloadCache.SendTextureRequest(url);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(string)))
			{
				string url;
				url = LuaInterface.ToLua.ToString(L, 1);
				string request;
				request = LuaInterface.ToLua.ToString(L, 2);
				UnityEngine.Networking.UnityWebRequest o = DownloadCache.SendTextureRequest(url, request);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DownloadCache.SendTextureRequest");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetTexture(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Networking.UnityWebRequest)))
			{
				UnityEngine.Networking.UnityWebRequest www;
				www = (UnityEngine.Networking.UnityWebRequest)LuaInterface.ToLua.ToObject(L, 1);
				UnityEngine.Texture2D o = DownloadCache.GetTexture(www);
				// The Texture2D is pushed through the UnityEngine.Object overload, so ToLua
				// handles it as a Unity object.
				LuaInterface.ToLua.Push(L, (UnityEngine.Object)o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Networking.UnityWebRequest), typeof(string)))
			{
				UnityEngine.Networking.UnityWebRequest www;
				www = (UnityEngine.Networking.UnityWebRequest)LuaInterface.ToLua.ToObject(L, 1);
				string request;
				request = LuaInterface.ToLua.ToString(L, 2);
				UnityEngine.Texture2D o = DownloadCache.GetTexture(www, request);
				LuaInterface.ToLua.Push(L, (UnityEngine.Object)o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DownloadCache.GetTexture");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SendAudioClipRequest(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Unlike the other Send callbacks, the audio type is mandatory and comes second, so
			// the optional string moves to slot 3: the forms are (url, type) and (url, type,
			// request).
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(UnityEngine.AudioType)))
			{
				string url;
				url = LuaInterface.ToLua.ToString(L, 1);
				UnityEngine.AudioType audioType;
				// The AudioType arrives from ToObject as a boxed enum and is unboxed by the cast.
				audioType = (UnityEngine.AudioType)LuaInterface.ToLua.ToObject(L, 2);
				UnityEngine.Networking.UnityWebRequest o = DownloadCache.SendAudioClipRequest(url, audioType);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(UnityEngine.AudioType), typeof(string)))
			{
				string url;
				url = LuaInterface.ToLua.ToString(L, 1);
				UnityEngine.AudioType audioType;
				audioType = (UnityEngine.AudioType)LuaInterface.ToLua.ToObject(L, 2);
				string request;
				request = LuaInterface.ToLua.ToString(L, 3);
				UnityEngine.Networking.UnityWebRequest o = DownloadCache.SendAudioClipRequest(url, audioType, request);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DownloadCache.SendAudioClipRequest");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAudioClip(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Mirrors GetTexture: one or two arguments, with the request object first.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Networking.UnityWebRequest)))
			{
				UnityEngine.Networking.UnityWebRequest www;
				www = (UnityEngine.Networking.UnityWebRequest)LuaInterface.ToLua.ToObject(L, 1);
				UnityEngine.AudioClip o = DownloadCache.GetAudioClip(www);
				// The AudioClip, like the texture, is pushed through the UnityEngine.Object
				// overload.
				LuaInterface.ToLua.Push(L, (UnityEngine.Object)o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Networking.UnityWebRequest), typeof(string)))
			{
				UnityEngine.Networking.UnityWebRequest www;
				www = (UnityEngine.Networking.UnityWebRequest)LuaInterface.ToLua.ToObject(L, 1);
				string request;
				request = LuaInterface.ToLua.ToString(L, 2);
				UnityEngine.AudioClip o = DownloadCache.GetAudioClip(www, request);
				LuaInterface.ToLua.Push(L, (UnityEngine.Object)o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DownloadCache.GetAudioClip");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_baseCachePath(System.IntPtr L)
	{
		try
		{
			// Reads the static DownloadCache.baseCachePath on every access, so Lua sees its
			// current value rather than one captured at registration.
			LuaInterface.LuaDLL.lua_pushstring(L, DownloadCache.baseCachePath);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, default(System.Object));
		}
	}
}
