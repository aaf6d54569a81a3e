/*
 * Holds one row of the grade table as strings filled by JSON mapping, turns them into numbers on
 * demand and loads a display sprite from Resources. Each getter parses on every call, so a
 * non-numeric field throws FormatException only when it is read.
 */
using UnityEngine;

public class LevelGrade
{
	public string Grade;

	public string Name;

	public string LevelMin;

	public string LevelTo;

	public string CashReward;

	public string Chance;

	public string MinCash;

	public string MaxMash;

	public string CashRewardHint;

	public string CashRewardHintDebug;

	private Sprite spriteHero = null;

	public int GetGrade()
	{
		return int.Parse(Grade);
	}

	public string GetName()
	{
		return Name;
	}

	public int GetLevelMin()
	{
		return int.Parse(LevelMin);
	}

	public int GetLevelTo()
	{
		return int.Parse(LevelTo);
	}

	public int GetMinCash()
	{
		return int.Parse(MinCash);
	}

	public int GetMaxCash()
	{
		return int.Parse(MaxMash);
	}

	public int GetChance()
	{
		// Chance may hold a decimal, and the fraction is dropped, so "2.9" gives 2.
		return (int)float.Parse(Chance);
	}

	public int GetCashReward()
	{
		return int.Parse(CashReward);
	}

	public string GetSpriteLevelPath()
	{
		return "Sprite/Lv/pic_lv" + Grade;
	}

	public string GetSpriteLevelPathDefault()
	{
		return "Sprite/Lv/pic_lv_default";
	}

	/// <summary>
	/// The sprite is cached after the first success. The default image is tried only when the
	/// grade's own texture is missing, and null is returned if neither loads.
	/// </summary>
	public Sprite LoadSprite()
	{
		if (spriteHero == null)
		{
			Texture2D texture = Resources.Load(GetSpriteLevelPath()) as Texture2D;
			if (texture != null)
			{
				spriteHero = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
			}
		}
		if (spriteHero == null)
		{
			Texture2D textureDefault = Resources.Load(GetSpriteLevelPathDefault()) as Texture2D;
			if (textureDefault != null)
			{
				spriteHero = Sprite.Create(textureDefault, new Rect(0f, 0f, textureDefault.width, textureDefault.height), new Vector2(0.5f, 0.5f));
			}
		}
		return spriteHero;
	}
}
