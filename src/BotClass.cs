using System.Collections.Generic;

/// <summary>
/// One bot profile; Spell gives the spell names in the order of the bot file's 19 spell levels.
/// </summary>
public class BotClass {
	public string[] Spell = PossibleMagic.Magic;

	string name;
	int level;
	int rating;
	string sex;
	string side;
	int number;
	float frequency;
	Dictionary<string,int> spellLevel = new Dictionary<string,int>();

	public void SetName(string value) { name = value; }
	public void SetLevel(int value) { level = value; }
	public void SetRating(int value) { rating = value; }
	public void SetSex(string value) { sex = value; }
	public void SetSide(string value) { side = value; }
	public void SetNumber(int value) { number = value; }
	public void SetFrequency(float value) { frequency = value; }
	public void SetSpell(string spell, int value) { spellLevel[spell] = value; }
}
