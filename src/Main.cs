using UnityEngine;
using LuaInterface;
using LuaFramework;

/// <summary>
/// The start: Unity calls Start once the scene is loaded (the host does it here).
/// </summary>
public class Main : MonoBehaviour
{
    public LuaState lua;

    public void Start()
    {
        AppFacade.Instance.AddManager("SoundManager", gameObject.AddComponent<SoundManager>());
        lua = new LuaState();
        LuaFramework_AppConstWrap.Register(lua);
    }
}
