/*
 * Boots the menu with a chosen language and checks XmlManager's text, achievement and shop
 * lookups.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class XmlManagerTests
{
	static XmlManager Load(string language)
	{
		Play.Boot("menu");
		PlayerPrefs.SetString("Settings_language", language);
		Play.Frames(1);
		return Play.Get<XmlManager>("XmlManager");
	}

	[Theory]
	[InlineData("ru")]
	[InlineData("en")]
	public void EveryTextAchievementAndShopItemTheScriptsUseLoads(string language)
	{
		XmlManager xm = Load(language);
		// How many indexed texts each tag must have; a blank text or one starting with error
		// fails.
		var counts = new (string, int)[] { ("menu", 10), ("settings", 16), ("records", 1), ("achievements", 3), ("shop", 9), ("game", 6), ("game_pause", 3), ("selectLevel", 7) };
		foreach (var (tag, count) in counts)
			for (int i = 0; i < count; i++)
				Assert.False(string.IsNullOrWhiteSpace(xm.GetDataValue(language, tag, i)) || xm.GetDataValue(language, tag, i).StartsWith("error"), tag + i);
		Assert.Equal(12, xm.GetAchievementsCount());
		for (int id = 0; id < 12; id++)
		{
			// float.Parse throws on text that is not a number, which fails the test.
			float.Parse(xm.GetAcievementValue(id, "PointsPlayerNeed"));
			float.Parse(xm.GetAcievementValue(id, "Gold"));
			Assert.NotEqual("error", xm.GetAcievementValue(id, language + "_Title"));
		}
		// Shop groups 0 to 3 hold 7, 6, 4 and 4 items, and item 0 of group 0 costs 0 gold.
		Assert.Equal(new[] { 7, 6, 4, 4 }, Enumerable.Range(0, 4).Select(xm.GetShopItemsCount));
		Assert.Equal("0", xm.GetShopItemValue(0, 0, "Gold"));
	}

	[Fact]
	public void UnknownLanguageOrTagAnswersError()
	{
		XmlManager xm = Load("en");
		Assert.Equal("Play", xm.GetDataValue("en", "menu", 0));
		Assert.Equal("Играть", xm.GetDataValue("ru", "menu", 0));
		// A miss answers error followed by the tag, language and index run together.
		Assert.Equal("error menude0", xm.GetDataValue("de", "menu", 0));
		Assert.Equal("error nopeen0", xm.GetDataValue("en", "nope", 0));
	}
}
