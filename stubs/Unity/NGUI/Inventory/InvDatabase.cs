// Stand-in for NGUI's example InvDatabase: not the real NGUI.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
    /// <summary>The item databases of the scene.</summary>
    public static InvDatabase[] list { get { return FindObjectsOfType<InvDatabase>(); } }

    public List<InvBaseItem> items = new List<InvBaseItem>();

    public static InvBaseItem FindByID(int id)
    {
        foreach (InvDatabase db in list)
            foreach (InvBaseItem item in db.items)
                if (item.id == id) return item;
        return null;
    }
}
