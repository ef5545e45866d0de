/*
 * Builds one BotClass per key of BotInformationParser.inform, in key order, from the static
 * dictionaries that parser filled, and appends each one to the static Bots list. NewRating and
 * NewLevel map a rating through a piecewise curve onto the level table NickName.RatingForLevel.
 */
using UnityEngine;
using System.Collections.Generic;

public class BotParser : MonoBehaviour
{

    int rand;
    int rand2;
    /// <summary>
    /// Bots is static and only appended to, so every call of ParserInform adds another full set
    /// after the bots already there.
    /// </summary>
    public static List<BotClass> Bots = new List<BotClass> { };

    /// <summary>
    /// One bot per entry of the file. Bot numbers start at 1.
    /// </summary>
    public void ParserInform()
    {
        for (int i = 0; i < BotInformationParser.inform.keys.Count; i++)
        {
            BotClass bot = new BotClass();
            // The int overload of Random.Range excludes its upper bound, so both values are 0 or
            // 1.
            rand = Random.Range(0, 2);
            rand2 = Random.Range(0, 2);
            bot = SetBot(bot, BotInformationParser.NickName[BotInformationParser.inform.keys[i]], BotInformationParser.Level[BotInformationParser.inform.keys[i]], BotInformationParser.Rating[BotInformationParser.inform.keys[i]], BotInformationParser.Sex[BotInformationParser.inform.keys[i]], BotInformationParser.Side[BotInformationParser.inform.keys[i]], BotInformationParser.SpellKeys[BotInformationParser.inform.keys[i]], i + 1, BotInformationParser.Frequency[BotInformationParser.inform.keys[i]]);
            AddBot(bot);
        }
    }


    /// <summary>
    /// Piecewise curve in which the int casts truncate toward zero. For example, 100 gives 10000 -
    /// 2375 = 7625, 400 gives -(int)((-350/34)^3) + 1000 = 1090 + 1000 = 2090, 900 gives 580 and
    /// 1000 gives -20.
    /// </summary>
    int NewRating(int k)
    {
        if (k < 200)
        {
            k = 10000 - (int)(23.75f * k);
        }
        else if (k > 199 && k < 650)
        {
            k = -1 * (int)Mathf.Pow((k - 750) / 34f, 3f) + 1000;
        }
        else if (k > 649 && k < 900)
        {
            k = -1 * (int)Mathf.Pow((k - 550) / 45f, 3f) + 1050;
        }
        else if (k > 899)
        {
            k = 580 + (900 - k) * 6;
        }

        return k;
    }

    /// <summary>
    /// Returns the first index i from 1 whose table entry exceeds NewRating(k), or 50 when no entry
    /// does.
    /// </summary>
    int NewLevel(int k)
    {
        for (int i = 1; i < NickName.RatingForLevel.Length; i++)
        {
            if (NewRating(k) < NickName.RatingForLevel[i]) return i;
        }

        return 50;
    }

    BotClass SetBot(BotClass bot, string Name, int Level, int Rating, string Sex, string Side, List<int> SpellLevel, int number, float Frequency)
    {
        bot.SetName(Name);
        bot.SetLevel(Level);
        bot.SetRating(Rating);
        bot.SetSex(Sex);
        bot.SetSide(Side);
        bot.SetNumber(number);
        bot.SetFrequency(Frequency);
        // The nineteen slots match the 19 spell keys read per entry, so SpellLevel and bot.Spell
        // each need at least 19 items.
        for (int j = 0; j < 19; j++)
        {
            bot.SetSpell(bot.Spell[j], SpellLevel[j]);
        }


        return bot;
    }

    void AddBot(BotClass Bot)
    {
        Bots.Add(Bot);
    }
}
