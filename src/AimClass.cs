/*
 * On trigger entry, compares the entering object's layer with Layer.
 */
using UnityEngine;

public class AimClass : MonoBehaviour
{
    public int Layer;

    private void OnTriggerEnter(Collider Coll)
    {
        if(Coll.gameObject.layer == Layer)
        {

        }
    }
}
