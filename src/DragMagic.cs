using UnityEngine;

/// <summary>
/// A spell card of the battle deck. Dragging it shows the cursor circle on the field; dropping it
/// there casts the spell through Magic when the player has the mana, and the deck moves on.
/// </summary>
public class DragMagic : UIDragDropItem {

	public TypeMagic TypeOfMagic;
	/// <summary>
	/// The spell's index in its AllMagicClass prefab set.
	/// </summary>
	public int num;
	public string Key;
	public UILabel ManaLabel;

	public int CharacterCount = 1;
	public float RadiusAOE = 1;
	/// <summary>
	/// Offset from the point under the pointer to where the spell lands.
	/// </summary>
	public Vector3 Deviation;

	public float Mana = 10;

	protected override void Awake() {
		base.Awake();
		Mana = SpellParser.Mana[Key];
		ManaLabel.text = Mana.ToString();
	}

	bool IsCast() {
		return TypeOfMagic != TypeMagic.CharacterOnEarth;
	}

	void OnClick() {
		SelectorClass.SelectMagic(Key);
	}

	protected override void OnDragDropStart() {
		base.OnDragDropStart();
		SelectorClass.SelectMagic(Key);
		if (TypeOfMagic == TypeMagic.GoodCast || TypeOfMagic == TypeMagic.GoodMagicOnEarth) {
			Magic.instance.HealCursor(RadiusAOE);
		} else if (IsCast()) {
			Magic.instance.DamageCursor(RadiusAOE);
		} else {
			Magic.instance.CreateCursor(RadiusAOE);
		}
	}

	protected override void OnDragDropMove(Vector2 delta) {
		base.OnDragDropMove(delta);
		Magic.instance.CirclePositionOn(Deviation, IsCast());
	}

	/// <summary>
	/// Casts only with enough mana and the pointer over the field; either way the card goes back
	/// to the deck, which moves on to the next spell after a cast.
	/// </summary>
	protected override void OnDragDropRelease(GameObject surface) {
		bool success = ManaCost.instance.GetMana() >= Mana && Magic.instance.RayHit();
		if (success) {
			Magic.instance.Create(this, Deviation);
		}
		Magic.instance.CirclePositionOffWithDelay(0.3f, Deviation, IsCast());
		GetComponentInParent<AvailableMagicModification>().moving(success);
		base.OnDragDropRelease(surface);
	}
}
