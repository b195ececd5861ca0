/*
 * Pages get messages in the order they registered. Registering a page twice for one name delivers
 * each such message to it twice.
 */
using System.Collections.Generic;
using TinyTeam.UI;

/// <summary>
/// Hands each message to the pages that registered its name.
/// </summary>
public class Controller
{
    public static readonly Controller Instance = new Controller();
    readonly Dictionary<string, List<TTUIPage>> views = new Dictionary<string, List<TTUIPage>>();

    public void RegisterViewCommand(TTUIPage view, string[] commandNames)
    {
        foreach (string name in commandNames)
        {
            if (!views.ContainsKey(name)) views[name] = new List<TTUIPage>();
            views[name].Add(view);
        }
    }

    public void ExecuteCommand(IMessage message)
    {
        // A name that no page registered is dropped silently.
        if (!views.ContainsKey(message.Name)) return;
        // Iterates over a copy, so a handler that registers pages during delivery doesn't break
        // the loop.
        foreach (TTUIPage view in views[message.Name].ToArray())
            view.OnMessage(message);
    }
}
