/*
 * On ManaEvent it moves the object to its parent's origin and fires the Animator trigger "Mana".
 * ManaUp parks it 3000 units above that origin. The handler is removed in OnDestroy.
 */
using UnityEngine;

public class Manax2 : MonoBehaviour
{
	void Start ()
    {
        MenuAgregator.ManaEvent += Mana;
	}

    void OnDestroy()
    {
        MenuAgregator.ManaEvent -= Mana;
    }

    void Mana()
    {
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.GetComponent<Animator>().SetTrigger("Mana");
    }

    void ManaUp()
    {
        gameObject.transform.localPosition = new Vector3(0, 3000, 0);
    }


}
