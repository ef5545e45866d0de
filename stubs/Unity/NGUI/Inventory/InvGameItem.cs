// Stand-in for NGUI's example InvGameItem: not the real NGUI.

public class InvGameItem
{
    public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

    public Quality quality;
    public int itemLevel;
    public readonly int id;
    public readonly InvBaseItem baseItem;

    public InvGameItem(int id, InvBaseItem bi) { this.id = id; baseItem = bi; }

    /// <summary>
    /// A null baseItem makes this stub throw, unlike NGUI, whose name then gives null.
    /// </summary>
    public string name { get { return quality + " " + baseItem.name; } }
}
