// Stand-in for NGUI's example InvBaseItem: not the real NGUI.
using UnityEngine;

public class InvBaseItem
{
    public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }

    public int id;
    public string name;
    public Slot slot;
    public int minItemLevel;
    public int maxItemLevel;
    /// <summary>The prefab that the attachment points of this slot show.</summary>
    public GameObject attachment;
}
