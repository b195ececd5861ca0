/// <summary>
/// A named message with an untyped body: Controller routes it by Name, and receivers cast Body
/// themselves.
/// </summary>
public interface IMessage
{
    string Name { get; }
    object Body { get; }
}

public class Message : IMessage
{
    public Message(string name, object body)
    {
        Name = name;
        Body = body;
    }

    public string Name { get; }
    public object Body { get; }
}
