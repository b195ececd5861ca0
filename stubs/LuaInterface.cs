// Stand-in for tolua's LuaInterface: LuaState, LuaDLL and ToLua, handing on to KeraLua (real Lua 5.4).
// A class is a table whose __index/__newindex reach its getters, setters, constants and functions.
// A Lua error is raised only after the wrapped C# function has returned, never from inside its catch.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public class LuaState
    {
        const string BuildClass = @"local mt, funcs, gets, sets, name = ...
mt.__index = function(t, k) local get = gets[k] if get then return get(t) end return funcs[k] end
mt.__newindex = function(t, k, v) local set = sets[k]
  if not set then error('field or property ' .. tostring(k) .. ' does not exist or is read-only', 2) end
  set(t, v) end
_G[name] = setmetatable({}, { __index = mt.__index, __newindex = mt.__newindex })";

        readonly Lua lua = new Lua();
        readonly List<LuaFunction> keep = new List<LuaFunction>();
        int classBase;
        string className;

        public LuaState()
        {
            lua.PushCFunction(Wrap(L =>
            {
                Lua state = Lua.FromIntPtr(L);
                var parts = new List<string>();
                for (int i = 1; i <= state.GetTop(); i++) parts.Add(state.ToString(i, true));
                Console.WriteLine(string.Join("\t", parts));
                return 0;
            }));
            lua.SetGlobal("print");
        }

        LuaFunction Wrap(LuaCSFunction fn)
        {
            LuaFunction f = L =>
            {
                int n = fn(L);
                if (LuaDLL.error == null) return n;
                Lua state = Lua.FromIntPtr(L);
                state.PushString(LuaDLL.error);
                LuaDLL.error = null;
                return state.Error();
            };
            keep.Add(f);
            return f;
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            classBase = lua.GetTop();
            className = name ?? t.Name;
            lua.NewMetaTable(t.FullName);
            lua.NewTable();
            lua.NewTable();
            lua.NewTable();
        }

        public void RegFunction(string name, LuaCSFunction fn)
        {
            lua.PushCFunction(Wrap(fn));
            lua.SetField(classBase + (name.StartsWith("__") ? 1 : 2), name);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            lua.PushCFunction(Wrap(get));
            lua.SetField(classBase + 3, name);
            if (set == null) return;
            lua.PushCFunction(Wrap(set));
            lua.SetField(classBase + 4, name);
        }

        public void RegConstant(string name, double value)
        {
            // tolua's Lua keeps whole numbers as doubles that print without ".0"; Lua 5.4 needs an integer for that.
            if (value % 1 == 0) lua.PushInteger((long)value);
            else lua.PushNumber(value);
            lua.SetField(classBase + 2, name);
        }

        public void EndClass()
        {
            lua.LoadString(BuildClass);
            for (int i = 1; i <= 4; i++) lua.PushCopy(classBase + i);
            lua.PushString(className);
            lua.PCall(5, 0, 0);
            lua.SetTop(classBase);
        }

        public void DoString(string chunk, string chunkName = "chunk")
        {
            if (lua.LoadString(chunk, chunkName) != LuaStatus.OK || lua.PCall(0, 0, 0) != LuaStatus.OK)
            {
                string message = lua.ToString(-1);
                lua.SetTop(0);
                throw new LuaException(message);
            }
        }
    }

    public static class LuaDLL
    {
        internal static string error;

        public static int lua_gettop(IntPtr L) => Lua.FromIntPtr(L).GetTop();
        public static void lua_pushboolean(IntPtr L, bool value) => Lua.FromIntPtr(L).PushBoolean(value);
        public static void lua_pushinteger(IntPtr L, long value) => Lua.FromIntPtr(L).PushInteger(value);
        public static void lua_pushstring(IntPtr L, string value) => Lua.FromIntPtr(L).PushString(value);

        public static bool luaL_checkboolean(IntPtr L, int stackPos)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (!lua.IsBoolean(stackPos)) throw ArgError(lua, stackPos, "boolean");
            return lua.ToBoolean(stackPos);
        }

        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            Lua lua = Lua.FromIntPtr(L);
            return lua.ToNumberX(stackPos) ?? throw ArgError(lua, stackPos, "number");
        }

        internal static LuaException ArgError(Lua lua, int stackPos, string expected) =>
            new LuaException($"bad argument #{stackPos} ({expected} expected, got {lua.TypeName(stackPos)})");

        public static int luaL_throw(IntPtr L, string message)
        {
            error = message;
            return 0;
        }

        public static int toluaL_exception(IntPtr L, Exception e)
        {
            error = e.Message;
            return 0;
        }
    }

    public static class ToLua
    {
        static readonly List<object> objects = new List<object>();

        public static void PushObject(IntPtr L, object obj)
        {
            Lua lua = Lua.FromIntPtr(L);
            // Each push makes a new userdata and a new slot, even for an object already pushed.
            // tolua reuses the userdata of an object it has pushed before.
            Marshal.WriteInt32(lua.NewUserData(sizeof(int)), objects.Count);
            objects.Add(obj);
            lua.GetMetaTable(obj.GetType().FullName);
            lua.SetMetaTable(-2);
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (lua.IsNil(stackPos)) return null;
            if (lua.Type(stackPos) != LuaType.String) throw LuaDLL.ArgError(lua, stackPos, "string");
            return lua.ToString(stackPos, false);
        }

        public static int op_ToString(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            lua.PushString(objects[Marshal.ReadInt32(lua.ToUserData(1))].ToString());
            return 1;
        }
    }
}
