// The host: Unity's part. It starts Main, then runs one command a line from standard input.
using System;
using System.Globalization;
using DG.Tweening;
using FruitGarden;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Unity's loop doesn't run here, so Start is called by hand before any command. It creates the Lua
// state that the lua command uses.
Main main = new GameObject("Main").AddComponent<Main>();
main.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    // Only the first space splits the line, so the rest keeps its spaces for Lua code or for
    // arguments of several parts. A blank line gives the command "", which does nothing.
    string[] words = line.Trim().Split(' ', 2);
    string rest = words.Length > 1 ? words[1] : "";
    try
    {
        switch (words[0])
        {
            case "lua":
                main.lua.DoString(rest);
                break;
            case "wait":
                // Advances only DOTween, in steps of a thirtieth of a second: "wait 0.5" runs 15
                // steps. The invariant culture makes the dot the decimal separator.
                for (int i = 0; i < Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) * 30); i++) DOTween.ManualUpdate(1 / 30f, 1 / 30f);
                break;
            case "level":
                LevelManager.Instance.LoadLevel(int.Parse(rest));
                break;
            case "eliminate":
                string[] at = rest.Split(' ');
                LevelManager manager = LevelManager.Instance;
                // Takes a row, a column and an EliminateType name, as in "eliminate 2 3
                // THREE_SUDOKU", and crushes with no crush item.
                manager.SpecialEliminate(manager.squares[int.Parse(at[0]), int.Parse(at[1])], Enum.Parse<EliminateType>(at[2]), null, true);
                break;
            case "turn":
                LevelManager.Instance.NextTurn();
                break;
            case "board":
                Console.WriteLine($"moves {LevelManager.Instance.data.moves}, state {LevelManager.Instance.GameState}, coins {InitScript.GetCoinsCount()}");
                foreach (Square s in LevelManager.Instance.squares)
                    Console.WriteLine($"{s.row},{s.col}: {Describe(s.MiddleItem)}{(s.CoverItem ? ", cover " + Describe(s.CoverItem) : "")}{(s.isExit ? ", exit" : "")}");
                break;
            case "show":
                // The page type is known only by name at run time, so ShowPage is reached through
                // reflection. An unknown name makes this throw, and the catch prints the message.
                typeof(TTUIPage).GetMethod("ShowPage").MakeGenericMethod(typeof(TTUIPage).Assembly.GetType("TinyTeam.UI." + rest)).Invoke(null, null);
                break;
            case "gift":
                string[] gift = rest.Split(' ');
                // The page is shown first so that it exists when the message is sent.
                TTUIPage.ShowPage<StarsRewardsPage>();
                AppFacade.Instance.SendMessageCommand("ON_SHOW_STAR_REWARDS_PAGE", new StarRewardData(int.Parse(gift[0]), int.Parse(gift[1])));
                break;
            case "click":
                Click(rest);
                break;
            case "look":
                foreach (TTUIPage page in TTUIPage.allPages.Values)
                    if (page.gameObject.activeSelf) Look(page.transform, page.GetType().Name);
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }
    catch (Exception e)
    {
        // Calls through reflection wrap the thrown exception, so the inner one carries the useful
        // message.
        Console.WriteLine((e.InnerException ?? e).Message);
    }
}

// A click reaches the Button or EventTrigger at that path in the first open page that has it.
static void Click(string path)
{
    foreach (TTUIPage page in TTUIPage.allPages.Values)
    {
        // Find takes the path relative to the page's root. Hidden pages and inactive targets are
        // passed over.
        Transform target = page.gameObject.activeSelf ? page.transform.Find(path) : null;
        if (target == null || !target.gameObject.activeSelf) continue;
        // A Button wins. Otherwise every EventTrigger entry is invoked, whatever its event type. A
        // target with neither still ends the search, with no message.
        if (target.GetComponent<Button>() is Button button) button.onClick.Invoke();
        else target.GetComponent<EventTrigger>()?.triggers.ForEach(entry => entry.callback.Invoke(new BaseEventData()));
        return;
    }
    Console.WriteLine("nothing to click at " + path);
}

static void Look(Transform parent, string path)
{
    // Goes depth first over active children only, so an inactive object hides its whole subtree.
    foreach (Transform child in parent)
    {
        if (!child.gameObject.activeSelf) continue;
        Text text = child.GetComponent<Text>();
        Image image = child.GetComponent<Image>();
        Console.WriteLine(path + "/" + child.name + (text ? " \"" + text.text + "\"" : "") + (image && image.sprite ? " sprite " + image.sprite.name : ""));
        Look(child, path + "/" + child.name);
    }
}

// Unity's bool conversion makes a missing item print as empty.
static string Describe(Item item) =>
    item ? $"id {item.baseData.id} kinds {item.kinds} colour {item.color} life {item.life} sprite {item.itemRender.sprite.name}" : "empty";
