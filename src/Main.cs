using UnityEngine;
using LuaInterface;

/// <summary>
/// The start: Unity calls Start once the scene is loaded (the host does it here).
/// </summary>
public class Main : MonoBehaviour
{
    public LuaState lua;

    public void Start()
    {
        lua = new LuaState();
        LuaFramework_AppConstWrap.Register(lua);
    }
}
