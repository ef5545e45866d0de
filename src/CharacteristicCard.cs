using UnityEngine;

public class CharacteristicCard : MonoBehaviour {

	public GenerateClass GC;
	
    private float price;//Стоимость карты
    private float damage;//Урон карты
    private float health;//Здоровье карты

    private bool removed;

    /// <summary>
    /// GC must be assigned before Awake, because damage and health are read from its enemy prefab.
    /// </summary>
    void Awake() {
        damage = GC.PrefabEnemy.GetComponent<CharacterStats>().Damage;
        health = GC.PrefabEnemy.GetComponent<CharacterStats>().Health;
    }

    public float GetPrice() {
        return price;
    }

    public float GetDamage() {
        return damage;
    }

    public float GetHealth() {
        return health;
    }
	
	void Update () {
        if(GC == null) {
            // removed makes FullRemove run only once after GC is destroyed.
            if(!removed) {
                removed = true;
                CreateObjectClass.instance.FullRemove(gameObject);
            }
        }
	}
}
