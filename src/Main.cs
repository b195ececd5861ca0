using UnityEngine;
using LuaInterface;
using LuaFramework;
using FruitGarden;
using TinyTeam.UI;

/// <summary>
/// The start: Unity calls Start once the scene is loaded (the host does it here).
/// </summary>
public class Main : MonoBehaviour
{
    public LuaState lua;

    public void Start()
    {
        TTUIBind.Bind();
        AppFacade.Instance.AddManager("SoundManager", gameObject.AddComponent<SoundManager>());
        AppFacade.Instance.AddManager("SDKManager", gameObject.AddComponent<SDKManager>());
        lua = new LuaState();
        LuaFramework_AppConstWrap.Register(lua);
        LevelManager.Instance.GameState = GameState.GAME_LEVEL_PAGE;
    }
}
