// Stand-in for NGUI: EventDelegate, a callback kept in a list of event handlers.
public class EventDelegate
{
    public delegate void Callback();

    readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    /// <summary>Calls the callback; false when there is none.</summary>
    public bool Execute()
    {
        if (callback == null) return false;
        callback();
        return true;
    }
}
