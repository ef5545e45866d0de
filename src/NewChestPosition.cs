/*
 * Keeps one chest visible per chest type: on each chest event this object returns to its local
 * origin if its type matches, and otherwise moves 3000 units up.
 */
using UnityEngine;

public class NewChestPosition : MonoBehaviour {
    public ChestType Chest;

    void Start()
    {
        MenuAgregator.CallChestEvent += ChestVoid;
    }

    /// <summary>
    /// The event is static, so it would keep calling this handler after the object is gone unless
    /// the handler is removed here.
    /// </summary>
    void OnDestroy()
    {
        MenuAgregator.CallChestEvent -= ChestVoid;
    }

    private void ChestVoid(ChestType CT)
    {
        if (CT == Chest)
        {
            gameObject.transform.localPosition = Vector3.zero;
        }
        else
        {
            gameObject.transform.localPosition = Vector3.up * 3000f;
        }
    }
}
