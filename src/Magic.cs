/*
 * Turns a dragged spell into scene objects. Create picks one of five spawners from the spell's
 * TypeOfMagic, and each spawner casts a ray from the mouse through camera and acts only when it
 * hits. On a hit it spawns the prefab from AllMagicClass.instance, parents it under the Monster
 * object found in Start, gives it the player's side, spends the spell's mana, counts it toward
 * achievements and resets the selection to defaultkey. Summons place a rune first and spawn
 * creatures around it 2.5 seconds later, while the remaining methods move, resize and hide the
 * Circle cursor.
 */
using UnityEngine;
using System.Collections;
public class Magic : MonoBehaviour {
	public GameObject Circle;
	public Camera camera;
	/// <summary>
	/// Shared by every method here; each one refreshes it with its own raycast before reading it.
	/// </summary>
	RaycastHit hit;
	Ray ray;
	public int Number;
	/// <summary>
	/// Parent of every spawned spell, rune and creature, and of the cursor while it is shown; it is
	/// assigned in Start from the object tagged Monster, so it is null before Start runs.
	/// </summary>
	GameObject Monster;
	/// <summary>
	/// Set in Awake; if several Magic components exist, the last one to awake is kept.
	/// </summary>
	public static Magic instance;
	/// <summary>
	/// Selection key passed to SelectorClass.SelectMagic after each successful cast.
	/// </summary>
	const string defaultkey = "Empty";

	public LayerMask layerforcast;
	public LayerMask layerforMagicOnEarth;
	public LayerMask layerforCharacterOnEarth;

	public Sprite damageicon;
	public Sprite healicon;
	public Sprite createicon;

	/// <summary>
	/// Layer number compared with the hit object's layer; a hit on this layer keeps runes and the
	/// delayed cursor exactly at the aimed spot.
	/// </summary>
	public int LocaLayer=17;

	/// <summary>
	/// Refilled on each summon that lands off LocaLayer; Distance and MinDistance hold the
	/// distances measured in that search.
	/// </summary>
	public Collider[] CollForPoint;
	public float Radius;
	public LayerMask PointMask;

	float[] Distance;
	float MinDistance;

	private float magicmaxdistance=300;

	private string color="green";
	void Awake()
	{
		instance = this;
	}

	void Start () {
		Monster = GameObject.FindGameObjectWithTag ("Monster");
	}

	/// <summary>
	/// deviation offsets the spawn point from the aimed spot and reaches the chosen spawner
	/// unchanged.
	/// </summary>
	public void Create(DragMagic DM,Vector3 deviation){
	


		if (DM.TypeOfMagic == TypeMagic.GoodCast)
		{
			CreateGoodCast(DM,deviation);
		}
		else if (DM.TypeOfMagic == TypeMagic.BadCast)
		{
			CreateBadCast(DM,deviation);
		}
		else if (DM.TypeOfMagic == TypeMagic.GoodMagicOnEarth)
		{
			CreateGoodMagicOnEarth(DM,deviation);
		}
		else if (DM.TypeOfMagic == TypeMagic.BadMagicOnEarth)
		{
			CreateBadMagicOnEarth(DM,deviation);
		}
		else
		{
			// Any TypeOfMagic other than the four spell kinds falls through to the summon path.
			CreateCharacterOnEarth(DM,deviation);
		}
	}

	/// <summary>
	/// A miss on layerforcast spawns nothing and spends no mana. A hit spawns the projectile at
	/// this object's position plus deviation and aims it at the hit point; if it has a mover, the
	/// mover is sent to the hit point plus deviation.
	/// </summary>
	public void CreateGoodCast(DragMagic DM,Vector3 deviation){

		ray = camera.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit, magicmaxdistance, this.layerforcast))
		{
			GameObject go=Instantiate(AllMagicClass.instance.GoodCast[DM.num],transform.position+deviation,AllMagicClass.instance.GoodCast[DM.num].transform.rotation) as GameObject;
			// Parenting comes first, so the localScale of one that follows is relative to Monster.
			go.transform.parent=Monster.transform;
			go.transform.localScale=Vector3.one;
            if (go.GetComponent<MagicSide>())
            {
                go.GetComponent<MagicSide>().Side = GameStats.GetSide();
                go.GetComponent<MagicSide>().Review();
            }

            // The aim runs from this object rather than from the offset spawn point, while the
            // mover target keeps the offset.
            go.transform.forward=(hit.point-transform.position).normalized;
			if(go.GetComponent<MagicalFX.FX_Direction_Mover>()){
			go.GetComponent<MagicalFX.FX_Direction_Mover>().Target=hit.point+deviation;	
			}
				ManaCost.instance.RemoveMana(DM.Mana);
		

            // The counter rises by one per spell, so each equality test fires its achievement only
            // on the spell that reaches that threshold; with else-if, at most one fires per spell.
            GameStats.SetAchieveSpells(GameStats.GetAchieveSpells() + 1);

            if (GameStats.GetAchieveSpells() == AchieveInformation.CastNSpellsCount[0])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.CastNSpellsName[0]);
            }
            else if (GameStats.GetAchieveSpells() == AchieveInformation.CastNSpellsCount[1])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.CastNSpellsName[1]);
            }
            else if (GameStats.GetAchieveSpells() == AchieveInformation.CastNSpellsCount[2])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.CastNSpellsName[2]);
            }

            SelectorClass.SelectMagic(defaultkey);
		}
		
	}
	public void CreateBadCast(DragMagic DM,Vector3 deviation){
		
		ray = camera.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit, magicmaxdistance, this.layerforcast))
		{
			GameObject go=Instantiate(AllMagicClass.instance.BadCast[DM.num],transform.position+deviation,AllMagicClass.instance.BadCast[DM.num].transform.rotation) as GameObject;
			go.transform.parent=Monster.transform;
			go.transform.localScale=Vector3.one;
            if (go.GetComponent<MagicSide>())
            {
                go.GetComponent<MagicSide>().Side = GameStats.GetSide();
                go.GetComponent<MagicSide>().Review();
            }

            go.transform.forward=(hit.point-transform.position).normalized;
			if(go.GetComponent<MagicalFX.FX_Direction_Mover>()){
			go.GetComponent<MagicalFX.FX_Direction_Mover>().Target=hit.point+deviation;	
			}

            

            ManaCost.instance.RemoveMana(DM.Mana);

            GameStats.SetAchieveSpells(GameStats.GetAchieveSpells() + 1);

            if (GameStats.GetAchieveSpells() == AchieveInformation.CastNSpellsCount[0])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.CastNSpellsName[0]);
            }
            else if (GameStats.GetAchieveSpells() == AchieveInformation.CastNSpellsCount[1])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.CastNSpellsName[1]);
            }
            else if (GameStats.GetAchieveSpells() == AchieveInformation.CastNSpellsCount[2])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.CastNSpellsName[2]);
            }

            SelectorClass.SelectMagic(defaultkey);
		}
		
	}
	/// <summary>
	/// Uses layerforMagicOnEarth and places the effect at the hit point plus deviation; a zero
	/// local rotation under Monster gives it Monster's orientation.
	/// </summary>
	public void CreateGoodMagicOnEarth(DragMagic DM,Vector3 deviation){
		
		ray = camera.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit, magicmaxdistance, this.layerforMagicOnEarth))
		{
			GameObject go=Instantiate(AllMagicClass.instance.GoodMagicOnEarth[DM.num],hit.point+deviation,AllMagicClass.instance.GoodMagicOnEarth[DM.num].transform.rotation) as GameObject;
			go.transform.parent=Monster.transform;
			go.transform.localScale=Vector3.one;
			go.transform.localRotation=Quaternion.Euler(Vector3.zero);
            if (go.GetComponent<MagicSide>())
            {
                go.GetComponent<MagicSide>().Side = GameStats.GetSide();
                go.GetComponent<MagicSide>().Review();
            }

            go.transform.position=hit.point+deviation;

            ManaCost.instance.RemoveMana(DM.Mana);

            GameStats.SetAchieveSpells(GameStats.GetAchieveSpells() + 1);

            if (GameStats.GetAchieveSpells() == AchieveInformation.CastNSpellsCount[0])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.CastNSpellsName[0]);
            }
            else if (GameStats.GetAchieveSpells() == AchieveInformation.CastNSpellsCount[1])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.CastNSpellsName[1]);
            }
            else if (GameStats.GetAchieveSpells() == AchieveInformation.CastNSpellsCount[2])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.CastNSpellsName[2]);
            }

            SelectorClass.SelectMagic(defaultkey);
		}
		
	}
	public void CreateBadMagicOnEarth(DragMagic DM,Vector3 deviation){
		
		ray = camera.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit, magicmaxdistance, this.layerforMagicOnEarth))
		{
			// Spawns at the bare hit point; deviation is added when the position is set again
			// below.
			GameObject go=Instantiate(AllMagicClass.instance.BadMagicOnEarth[DM.num],hit.point,AllMagicClass.instance.BadMagicOnEarth[DM.num].transform.rotation) as GameObject;
			go.transform.parent=Monster.transform;
			go.transform.localScale=Vector3.one;
            if (go.GetComponent<MagicSide>())
            {
                go.GetComponent<MagicSide>().Side = GameStats.GetSide();
                go.GetComponent<MagicSide>().Review();
            }

            go.transform.localRotation=Quaternion.Euler(Vector3.zero);
			go.transform.position=hit.point+deviation;
			ManaCost.instance.RemoveMana(DM.Mana);


            GameStats.SetAchieveSpells(GameStats.GetAchieveSpells() + 1);

            if (GameStats.GetAchieveSpells() == AchieveInformation.CastNSpellsCount[0])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.CastNSpellsName[0]);
            }
            else if (GameStats.GetAchieveSpells() == AchieveInformation.CastNSpellsCount[1])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.CastNSpellsName[1]);
            }
            else if (GameStats.GetAchieveSpells() == AchieveInformation.CastNSpellsCount[2])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.CastNSpellsName[2]);
            }

            SelectorClass.SelectMagic(defaultkey);
		}
		
	}

	public void CreateCharacterOnEarth(DragMagic DM,Vector3 deviation){

		ray = camera.ScreenPointToRay (Input.mousePosition);
		// Unlike the spell paths, this raycast uses the default layers instead of a spell mask, so
		// any collider on those layers can receive the rune.
		if (Physics.Raycast (ray, out hit, magicmaxdistance))
		{
			GameObject go;
			// The Light side takes rune prefab 0; any other side string takes prefab 1.
			if(GameStats.GetSide()=="Light")
			{
				go=Instantiate(AllMagicClass.instance.RunaCharacterOnEarth[0],hit.point+deviation,AllMagicClass.instance.RunaCharacterOnEarth[0].transform.rotation) as GameObject;
			}
			else{
				go=Instantiate(AllMagicClass.instance.RunaCharacterOnEarth[1],hit.point+deviation,AllMagicClass.instance.RunaCharacterOnEarth[1].transform.rotation) as GameObject;
			}
			
			

			go.transform.parent=Monster.transform;
			go.transform.localScale=Vector3.one;
			go.transform.localRotation=Quaternion.Euler(Vector3.zero);
			// On LocaLayer the rune stays at the aimed spot. Elsewhere it snaps to the nearest
			// PointMask collider within Radius of the hit, or stays at the hit point plus
			// deviation when the sphere finds none.
			if(hit.transform.gameObject.layer==LocaLayer){
				go.transform.position=hit.point+deviation;
			}
			else{
				CollForPoint=Physics.OverlapSphere(hit.point,Radius,PointMask);
				if(CollForPoint.Length>0){					
					Distance=new float[CollForPoint.Length];
					for(int i=0;i<CollForPoint.Length;i++){
						Distance[i]=Vector3.Distance(hit.point,CollForPoint[i].gameObject.transform.position);
					}
					// Example: distances 3 and 1.5 give MinDistance 1.5, so the rune moves to the
					// second collider's object position. On a tie the later collider in the array
					// wins, because the loop keeps going after a match.
					MinDistance=Mathf.Min(Distance);
					for(int i=0;i<CollForPoint.Length;i++){
						if(MinDistance==Distance[i])
						{
							go.transform.position=CollForPoint[i].gameObject.transform.position;
						}
				}
			}
			}
            ManaCost.instance.RemoveMana(DM.Mana);

            

            // Summons count toward the summon achievements instead of the spell ones, with the
            // same one-per-threshold rule.
            GameStats.SetAchieveSummon(GameStats.GetAchieveSummon() + 1);

            if (GameStats.GetAchieveSummon() == AchieveInformation.SummonNCreaturesCount[0])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.SummonNCreaturesName[0]);
            }
            else if (GameStats.GetAchieveSummon() == AchieveInformation.SummonNCreaturesCount[1])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.SummonNCreaturesName[1]);
            }
            else if (GameStats.GetAchieveSummon() == AchieveInformation.SummonNCreaturesCount[2])
            {
                MenuAgregator.CallAchievementVoid(AchieveInformation.SummonNCreaturesName[2]);
            }

            SelectorClass.SelectMagic(defaultkey);
            // The rune's transform is passed on, so the creatures gather around wherever the rune
            // ended up.
            StartCoroutine(Delay(DM,go.transform));
		}
		

		
	}

	/// <summary>
	/// Runs on this component, so it ends without spawning anything if this object is deactivated
	/// or destroyed within the 2.5 seconds.
	/// </summary>
	IEnumerator Delay(DragMagic DM,Transform rune){
		yield return new WaitForSeconds(2.5f);
		CreateCharacter(DM,rune);
	}
	
	/// <summary>
	/// Spawns CharacterCount creatures around the rune, so a count of zero spawns none. Each
	/// creature gets the player's side and a bar from BarPool, green for Light and red otherwise.
	/// </summary>
	void CreateCharacter(DragMagic DM,Transform rune){
		for(int i=0;i<DM.CharacterCount;i++){
			// Spreads the creatures evenly on a unit circle on the ground; with CharacterCount
			// 4 they sit at x/z offsets (1,0), (0,1), (-1,0) and (0,-1).
			GameObject magic=Instantiate(AllMagicClass.instance.CharacterOnEarth[DM.num],rune.position+new Vector3(Mathf.Cos(2*Mathf.PI*i/DM.CharacterCount),0,Mathf.Sin(2*Mathf.PI*i/DM.CharacterCount)),AllMagicClass.instance.CharacterOnEarth[DM.num].transform.rotation) as GameObject;
			magic.transform.parent=Monster.transform;
			magic.transform.localScale=Vector3.one;
			magic.transform.localRotation=Quaternion.Euler(Vector3.zero);
            if (magic.GetComponent<MagicSide>())
            {
                magic.GetComponent<MagicSide>().Side = GameStats.GetSide();
                magic.GetComponent<MagicSide>().Review();
            }

			if(GameStats.GetSide()=="Light"){
				BarPool.instance.CreateBar(magic,"green");
			}
			else{
				BarPool.instance.CreateBar(magic,"red");
			}
		}
	}

	/// <summary>
	/// Each of the three cursor methods swaps the Circle's sprite and scales it uniformly, so size
	/// 2 doubles it on every axis.
	/// </summary>
	public void HealCursor(float size){
		Circle.GetComponent<SpriteRenderer>().sprite=healicon;
		Circle.transform.localScale=Vector3.one*size;
	}
	public void DamageCursor(float size){
		Circle.GetComponent<SpriteRenderer>().sprite=damageicon;
		Circle.transform.localScale=Vector3.one*size;
	}
	public void CreateCursor(float size){
		Circle.GetComponent<SpriteRenderer>().sprite=createicon;
		Circle.transform.localScale=Vector3.one*size;
	}

	/// <summary>
	/// On a layerforcast hit the Circle goes under Monster at the hit x and z plus deviation, at a
	/// fixed height of 1; a miss hides it.
	/// </summary>
	public void CirclePositionOn(Vector3 deviation,bool Cast){
		ray=camera.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast (ray, out hit, magicmaxdistance, this.layerforcast))
		{
				Circle.transform.parent=Monster.transform;
				Circle.transform.position=new Vector3(hit.point.x+deviation.x,1,hit.point.z+deviation.z);
		}
		else{
			CirclePositionOff();
		}
	}
	public bool RayHit(){
		ray=camera.ScreenPointToRay(Input.mousePosition);
		return Physics.Raycast (ray, out hit, magicmaxdistance, this.layerforcast);
	}
	public void CirclePositionOff(){
		Circle.transform.parent=null;
		// With no parent, localPosition is the world position, so the Circle is parked 900 units
		// up.
		Circle.transform.localPosition=new Vector3(0,900,0);
	}
	public void CirclePositionOffWithDelay(float time,Vector3 deviation,bool Cast){
		StartCoroutine(positionoff(time,deviation,Cast));
	}
	/// <summary>
	/// Places the Circle at once and hides it after time seconds. With Cast false, the
	/// default-layer ray places it only when the hit object is on LocaLayer; with Cast true, the
	/// ray uses layerforcast. On a miss the Circle stays where it was until it is hidden.
	/// </summary>
	IEnumerator positionoff(float time,Vector3 deviation,bool Cast){
		ray=camera.ScreenPointToRay(Input.mousePosition);
		if(Cast==false){
		if (Physics.Raycast (ray, out hit, magicmaxdistance))
		{
			if(hit.transform.gameObject.layer==LocaLayer){
				Circle.transform.parent=Monster.transform;
				Circle.transform.position=new Vector3(hit.point.x+deviation.x,1,hit.point.z+deviation.z);
			}
		}
		}
		else{
			if (Physics.Raycast (ray, out hit, magicmaxdistance,this.layerforcast)){
				Circle.transform.parent=Monster.transform;
				Circle.transform.position=new Vector3(hit.point.x+deviation.x,1,hit.point.z+deviation.z);
			}
		}
		yield return new WaitForSeconds(time);
		CirclePositionOff();
	}

}
