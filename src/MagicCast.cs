/*
 * A draggable spell card whose Awake reads its mana cost and base level from SpellParser by Key.
 * It then writes the cost, and the player's current level for that spell, into its labels. Its
 * drag-start and drag-end overrides do not call the base class, while drag movement does.
 */
using UnityEngine;

public class MagicCast : UIDragDropItem {

	public TypeMagic TypeOfMagic;
	public string Key;
	public UILabel ManaLabel;
	public UILabel LevelLabel;
	public UISprite CooldownSprite;


	private int BaseLevel;
	private bool selected;

	public int CharacterCount=1;
	public float RadiusAOE=1;

	private float Mana=10;

	protected override void Awake(){
		base.Awake();
		Mana=SpellParser.Mana[Key];

		BaseLevel=SpellParser.BaseLevel[Key];

		ManaLabel.text=Mana.ToString();
		LevelLabel.text=GameStats.GetSpell_Level(Key).ToString();

	}
	protected override void Update(){
		base.Update();

	}

	void OnClick(){
	
	}
	protected override void OnDragDropStart(){
		OnDragDropStarted();

	}

	void OnDragDropStarted(){
	
	}
	protected override void OnDragDropMove(Vector2 delta){
		base.OnDragDropMove(delta);
	}
	
	public void dragstart(){
	}
	public void Delay(){
	}

	public void move(){
	}
	void OnDragDropEnded(){
	}
	
	protected override void OnDragDropEnd(){


		
	}

	
}
