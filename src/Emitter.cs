/*
 * On UpgradeEffectEvent it emits Count particles from PS, but only while the parent's UIWidget has
 * an alpha above zero.
 */
using UnityEngine;

public class Emitter : MonoBehaviour
{
    public ParticleSystem PS;
    public int Count = 100;

	void Start ()
    {
        MenuAgregator.UpgradeEffectEvent += Upgrade;
    }

    void OnDestroy()
    {
        MenuAgregator.UpgradeEffectEvent -= Upgrade;
    }

    void Upgrade()
    {
        if (gameObject.transform.parent.gameObject.GetComponent<UIWidget>().alpha > 0)
            PS.Emit(Count);
    }
}
