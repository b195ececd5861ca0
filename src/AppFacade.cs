/*
 * Keeps managers by name for the whole process and wraps a name and body into a Message for
 * Controller.
 */
using System.Collections.Generic;

public class AppFacade
{
    public static readonly AppFacade Instance = new AppFacade();
    readonly Dictionary<string, object> managers = new Dictionary<string, object>();

    public void AddManager(string name, object manager)
    {
        managers[name] = manager;
    }

    public void SendMessageCommand(string name, object body)
    {
        Controller.Instance.ExecuteCommand(new Message(name, body));
    }

    public T GetManager<T>(string name)
    {
        // An unknown name throws KeyNotFoundException, and a wrong T throws InvalidCastException.
        return (T)managers[name];
    }
}
