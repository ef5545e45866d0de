// Stand-in for NGUI's EventDelegate: not the real NGUI. A call that a widget's inspector list holds.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback call;
    public EventDelegate(Callback call) { this.call = call; }
    public static void Execute(List<EventDelegate> list) { foreach (EventDelegate d in list.ToArray()) d.call(); }
}
