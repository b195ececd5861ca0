/// <summary>
/// Exposes the static members of LuaFramework.AppConst to Lua scripts under one class table.
/// Register must run against a LuaState before scripts can use that table. After that, each Lua
/// read or write of a registered field calls one of the static callbacks below. Every callback
/// works only on the raw Lua stack it is given, reading or writing the static field directly. It
/// either returns the number of values it pushed or turns a C# exception into a Lua error.
/// </summary>
public class LuaFramework_AppConstWrap
{
	public LuaFramework_AppConstWrap()
	{
	}

	/// <summary>
	/// The BeginClass/EndClass pair brackets the registration, so every RegFunction, RegVar and
	/// RegConstant in between goes into the AppConst table. Nothing should be registered after
	/// EndClass.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Registers AppConst with object as its base type.
		L.BeginClass(typeof(global::LuaFramework.AppConst), typeof(object), null);

		L.RegFunction("New", _CreateLuaFramework_AppConst);
		// Converting an instance to a string from Lua is handed to ToLua.op_ToString.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Only DebugMode, TestLevel, UserId, SocketPort and SocketAddress get a setter. Every
		// RegVar given a null setter is read-only from Lua.
		L.RegVar("DebugMode", get_DebugMode, set_DebugMode);
		L.RegVar("TestLevel", get_TestLevel, set_TestLevel);
		// These constants are literal numbers fixed when Register runs and are never read from
		// AppConst. Changing the C# values later leaves what Lua sees unchanged until the literals
		// here are edited.
		L.RegConstant("ExampleMode", 0.0);
		L.RegConstant("UpdateMode", 0.0);
		L.RegConstant("LuaByteMode", 0.0);
		L.RegConstant("LuaBundleMode", 1.0);
		L.RegConstant("TimerInterval", 1.0);
		L.RegConstant("GameFrameRate", 30.0);
		L.RegVar("AppName", get_AppName, null);
		L.RegVar("LuaTempDir", get_LuaTempDir, null);
		L.RegVar("AppPrefix", get_AppPrefix, null);
		L.RegVar("ExtName", get_ExtName, null);
		L.RegVar("AssetDir", get_AssetDir, null);
		L.RegVar("WebUrl", get_WebUrl, null);
		L.RegVar("ConfigDir", get_ConfigDir, null);
		L.RegVar("UIDir", get_UIDir, null);
		L.RegVar("UserId", get_UserId, set_UserId);
		L.RegVar("SocketPort", get_SocketPort, set_SocketPort);
		L.RegVar("SocketAddress", get_SocketAddress, set_SocketAddress);
		L.RegVar("FrameworkRoot", get_FrameworkRoot, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLuaFramework_AppConst(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed to New.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only an argument-less call builds an object. For example, AppConst.New() has count 0
			// and pushes a new instance, while AppConst.New(1) has count 1 and falls through to
			// the error.
			if (count == 0)
			{
				var obj = new global::LuaFramework.AppConst();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}

			// luaL_throw raises a Lua error, and its int result is passed back as the callback's
			// return value.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaFramework.AppConst.New");
		}
		catch(System.Exception e)
		{
			// Every callback catches all exceptions and converts them with toluaL_exception. This
			// keeps managed exceptions from propagating out of a native Lua callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DebugMode(System.IntPtr L)
	{
		try
		{
			// Each getter pushes exactly one value and returns 1, which tells Lua how many results
			// are on the stack.
			LuaInterface.LuaDLL.lua_pushboolean(L, global::LuaFramework.AppConst.DebugMode);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TestLevel(System.IntPtr L)
	{
		try
		{
			// TestLevel is pushed as a Lua integer, not a float.
			LuaInterface.LuaDLL.lua_pushinteger(L, global::LuaFramework.AppConst.TestLevel);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AppName(System.IntPtr L)
	{
		try
		{
			// String fields are pushed with lua_pushstring as they stand at the moment of the
			// read.
			LuaInterface.LuaDLL.lua_pushstring(L, global::LuaFramework.AppConst.AppName);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LuaTempDir(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, global::LuaFramework.AppConst.LuaTempDir);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AppPrefix(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, global::LuaFramework.AppConst.AppPrefix);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ExtName(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, global::LuaFramework.AppConst.ExtName);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AssetDir(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, global::LuaFramework.AppConst.AssetDir);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WebUrl(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, global::LuaFramework.AppConst.WebUrl);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ConfigDir(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, global::LuaFramework.AppConst.ConfigDir);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UIDir(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, global::LuaFramework.AppConst.UIDir);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UserId(System.IntPtr L)
	{
		try
		{
			// UserId is the only string field here that is both readable and writable from Lua.
			LuaInterface.LuaDLL.lua_pushstring(L, global::LuaFramework.AppConst.UserId);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SocketPort(System.IntPtr L)
	{
		try
		{
			// SocketPort is pushed as an integer, matching the int cast its setter applies.
			LuaInterface.LuaDLL.lua_pushinteger(L, global::LuaFramework.AppConst.SocketPort);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SocketAddress(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, global::LuaFramework.AppConst.SocketAddress);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FrameworkRoot(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, global::LuaFramework.AppConst.FrameworkRoot);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_DebugMode(System.IntPtr L)
	{
		try
		{
			// The assigned value is read from stack index 2. luaL_checkboolean raises a Lua error
			// if that value is not a boolean.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			global::LuaFramework.AppConst.DebugMode = arg0;
			// Setters push nothing and return 0 results.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_TestLevel(System.IntPtr L)
	{
		try
		{
			// Lua numbers arrive as doubles, and the int cast truncates toward zero. For example,
			// 3.7 becomes 3 and -2.5 becomes -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			global::LuaFramework.AppConst.TestLevel = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_UserId(System.IntPtr L)
	{
		try
		{
			// ToLua.CheckString reads stack index 2 and raises a Lua error if the value cannot be
			// used as a string.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			global::LuaFramework.AppConst.UserId = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SocketPort(System.IntPtr L)
	{
		try
		{
			// The same truncation applies here as in set_TestLevel, so setting the port to 8080.9
			// from Lua stores 8080.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			global::LuaFramework.AppConst.SocketPort = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SocketAddress(System.IntPtr L)
	{
		try
		{
			// The new address replaces the static field directly. C# code reading
			// AppConst.SocketAddress sees the change immediately.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			global::LuaFramework.AppConst.SocketAddress = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
