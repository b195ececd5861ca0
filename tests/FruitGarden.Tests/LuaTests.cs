using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LuaTests
{
    static LuaState StartLua()
    {
        Main main = new GameObject("Main").AddComponent<Main>();
        main.Start();
        return main.lua;
    }

    [Fact]
    public void ScriptsReadAndWriteAppConst()
    {
        StartLua().DoString(@"assert(AppConst.AppName == 'FruitGarden' and AppConst.GameFrameRate == 30)
            AppConst.UserId = 'player7'
            AppConst.SocketPort = 8080.9
            assert(tostring(AppConst.New()) == 'LuaFramework.AppConst')");
        Assert.Equal("player7", AppConst.UserId);
        Assert.Equal(8080, AppConst.SocketPort);
    }

    [Fact]
    public void BadUseRaisesLuaErrorsThatLeaveTheStateUsable()
    {
        LuaState lua = StartLua();
        Assert.Contains("invalid arguments to ctor method", Assert.Throws<LuaException>(() => lua.DoString("AppConst.New(1)")).Message);
        Assert.Contains("read-only", Assert.Throws<LuaException>(() => lua.DoString("AppConst.AppName = 'x'")).Message);
        Assert.Contains("boolean expected", Assert.Throws<LuaException>(() => lua.DoString("AppConst.DebugMode = 1")).Message);
        lua.DoString("AppConst.TestLevel = 2.7");
        Assert.Equal(2, AppConst.TestLevel);
    }
}
