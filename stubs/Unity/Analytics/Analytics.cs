// Stand-in for the game's analytics service: not the real one. It records the events it is sent
// and writes them to standard output.
using System.Collections.Generic;

public static class Analytics
{
    public static readonly List<string> Events = new List<string>();

    static void Send(string kind, string action, string item)
    {
        string e = kind + ": " + action + (item == null ? "" : " " + item);
        Events.Add(e);
        UnityEngine.Debug.Log("Analytics " + e);
    }
    public static void Button(string name) { Send("Button", name, null); }
    public static void Scene(string name) { Send("Scene", name, null); }
    public static void Purchase(string action, string item) { Send("Purchase", action, item); }
    public static void Spell(string action, string spell) { Send("Spell", action, spell); }
}
