/*
 * Plays the menu scene and checks its screens through visible control text, taps and stored
 * PlayerPrefs. Start sets the current culture before booting, because on a first launch the menu
 * picks its language from it, as the ru-RU test shows. Row pairs a row's title label with the
 * button of the given text lying within 40 pixels of it vertically.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static void Start(string culture = "en-US")
	{
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		Play.Boot("menu");
	}

	[Fact]
	public void FirstLaunchStoresDefaultsAndShowsTheMenu()
	{
		Start();
		Play.Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Settings_Music"));
		Assert.Equal("en", PlayerPrefs.GetString("Settings_language"));
		Assert.Equal(1, PlayerPrefs.GetInt("CountOfDownload"));
		Assert.True(Play.Get<AudioSource>("Main Camera").enabled);
		foreach (string text in new[] { "Play", "Shop", "Achievements", "Records", "Settings", "Exit", "0/12", "0" })
			Assert.True(Play.Shows(text), text);
		// Quit saves the prefs file, and booting with keepPrefs reads it back, so the launch count
		// goes from 1 to 2.
		Engine.Quit();
		Play.Boot("menu", keepPrefs: true);
		Play.Frames(1);
		Assert.Equal(2, PlayerPrefs.GetInt("CountOfDownload"));
	}

	[Fact]
	public void RussianSystemLanguagePicksRussian()
	{
		Start("ru-RU");
		Play.Frames(1);
		Assert.Equal("ru", PlayerPrefs.GetString("Settings_language"));
		Assert.True(Play.Shows("Играть"));
	}

	[Fact]
	public void RatePromptOnTheSeventhStartOpensTheStoreOnYes()
	{
		Start();
		// Set to 6, the count becomes 7 on this launch and the rate prompt shows; answering it
		// moves the count to 8.
		PlayerPrefs.SetInt("CountOfDownload", 6);
		Play.Frames(2);
		Assert.True(Play.Shows("Rate the game"));
		var output = new StringWriter();
		TextWriter stdout = Console.Out;
		// OpenURL writes its call to standard output here, so the output is captured for the
		// assert.
		Console.SetOut(output);
		Play.Tap("Yes");
		Console.SetOut(stdout);
		Assert.StartsWith("OpenURL market://", output.ToString());
		Play.Frames(1);
		Assert.False(Play.Shows("Rate the game"));
		Assert.Equal(8, PlayerPrefs.GetInt("CountOfDownload"));
	}

	[Fact]
	public void RatePromptClosesOnNoOrATapOutsideAndNeverComesBack()
	{
		Start();
		PlayerPrefs.SetInt("CountOfDownload", 6);
		Play.Frames(2);
		Play.Tap("No");
		Assert.False(Play.Shows("Rate the game"));
		Start();
		PlayerPrefs.SetInt("CountOfDownload", 6);
		Play.Frames(2);
		// The point (10, 700) lies outside the prompt, so the click dismisses it.
		Engine.Click(10, 700);
		Play.Frames(2);
		Assert.False(Play.Shows("Rate the game"));
		Assert.Equal(8, PlayerPrefs.GetInt("CountOfDownload"));
	}

	[Fact]
	public void PlayShowsDifficultiesAndATipAndLoadsTheGame()
	{
		Start();
		Play.Frames(1);
		Play.Tap("Play");
		Assert.True(Play.Shows("Normal") && Play.Shows("Easy") && Play.Shows("Back"));
		// A tip shows as a label longer than 20 characters.
		Assert.Contains(Engine.controls, c => c.kind == "Label" && c.text.Length > 20);
		Play.Tap("Hard");
		Assert.Equal(2, PlayerPrefs.GetInt("Settings_difficult"));
		Assert.Equal("balance_main_space", Engine.scene);
	}

	static Control Row(string title, string button)
	{
		Control row = Play.Find(title);
		return Engine.controls.First(c => c.text == button && Math.Abs(c.rect.y - row.rect.y) < 40);
	}

	[Fact]
	public void ShopBuysWithConfirmAndSelectWritesTheGameValues()
	{
		Start();
		// 600 gold covers Balls, which cost 500 and leave 100; selecting them writes object
		// indices 2 to 6 for the game scene.
		PlayerPrefs.SetFloat("Player_Gold", 600);
		Play.Frames(1);
		Play.Tap("Shop");
		Play.Tap(Row("Balls", "Buy"));
		Assert.True(Play.Shows("Buy: Balls"));
		Play.Tap("Yes");
		Play.Frames(3);
		Assert.Equal(100, PlayerPrefs.GetFloat("Player_Gold"));
		Play.Tap(Row("Balls", "Select"));
		Assert.Equal(2, PlayerPrefs.GetInt("minIndexObject"));
		Assert.Equal(6, PlayerPrefs.GetInt("maxIndexObject"));
		Assert.Equal("Select", Row("Cubes", "Select").text);
		mainMenu menu = Play.Get<mainMenu>("Main Camera");
		// The button drawn with style 11 opens the list that shows No bonus and Plus one.
		Play.Tap(Engine.controls.First(c => c.style == menu.l_guiStyle[11]));
		Assert.True(Play.Shows("No bonus") && Play.Shows("Plus one"));
		Play.Drag("No bonus", 10);
		Play.Tap("Back");
		Assert.True(Play.Shows("Play"));
	}

	[Fact]
	public void TooLittleGoldBuysNothingAndAPurchaseIsChargedOnce()
	{
		Start();
		// 400 gold is too little for Balls or Shapes, so no confirm dialog opens; at 1500, Bars
		// cost 1000, are charged once over five frames and set only their own owned flag.
		PlayerPrefs.SetFloat("Player_Gold", 400);
		Play.Frames(1);
		Play.Tap("Shop");
		Play.Tap(Row("Balls", "Buy"));
		Assert.False(Play.Shows("Purchase"));
		Play.Tap(Row("Shapes", "Buy"));
		Assert.False(Play.Shows("Purchase"));
		PlayerPrefs.SetFloat("Player_Gold", 1500);
		Play.Tap(Row("Bars", "Buy"));
		Play.Tap("Yes");
		Play.Frames(5);
		Assert.Equal(500, PlayerPrefs.GetFloat("Player_Gold"));
		Assert.Equal(1, PlayerPrefs.GetInt("SI_Id=2group=0"));
		Assert.Equal(0, PlayerPrefs.GetInt("SI_Id=1group=0"));
	}

	[Fact]
	public void SelectingAnItemClearsTheOtherSelectionsOfItsGroup()
	{
		Start();
		// Group 2 starts with items 1 and 3 owned; each Select writes its particle range and
		// leaves only the chosen item selected, here item 3.
		PlayerPrefs.SetInt("ShopGroup", 2);
		PlayerPrefs.SetInt("SI_Id=1group=2", 1);
		PlayerPrefs.SetInt("SI_Id=3group=2", 1);
		Play.Frames(1);
		Play.Tap("Shop");
		Play.Tap(Row("Sparks", "Select"));
		Assert.Equal((0, 5), (PlayerPrefs.GetInt("psMin"), PlayerPrefs.GetInt("psMax")));
		Play.Tap(Row("Rainbow", "Select"));
		Assert.Equal((8, 15), (PlayerPrefs.GetInt("psMin"), PlayerPrefs.GetInt("psMax")));
		Assert.Equal(new[] { 0, 0, 0, 1 }, Enumerable.Range(0, 4).Select(k => PlayerPrefs.GetInt("SI_Id=" + k + "group=2isSelect")));
	}

	[Fact]
	public void AchievementsListShowsEarnedAndProgress()
	{
		Start();
		// 500 points complete achievement 0, so the menu counts 1 of 12, while 2.5 of 10 shows
		// with two decimals.
		PlayerPrefs.SetFloat("A_Id=0Points", 500);
		PlayerPrefs.SetFloat("A_Id=4Points", 2.5f);
		Play.Frames(1);
		Assert.True(Play.Shows("1/12"));
		Play.Tap("Achievements");
		Assert.True(Play.Shows("First points") && Play.Shows("Earned"));
		Assert.True(Play.Shows("Reward: 200") && Play.Shows("0/1000"));
		Play.Drag("First points", 150);
		Assert.True(Play.Shows("2.50/10"));
		Play.Tap("Back");
		Assert.True(Play.Shows("Play"));
	}

	[Fact]
	public void RecordsShowsTheFiveStoredRecords()
	{
		Start();
		for (int i = 1; i <= 5; i++)
			PlayerPrefs.SetInt("records_" + i, 600 - i * 100);
		Play.Frames(1);
		Play.Tap("Records");
		Assert.Equal(new[] { "500", "400", "300", "200", "100" }, Engine.controls.Where(c => c.kind == "Label").Select(c => c.text));
		Play.Tap("Back");
		Assert.True(Play.Shows("Play"));
	}

	[Fact]
	public void SettingsSwitchLanguageResetRecordsFpsAndMusic()
	{
		Start();
		PlayerPrefs.SetInt("records_1", 900);
		Play.Frames(1);
		Play.Tap("Settings");
		// Switching to Russian also changes what XmlManager reads, and the later buttons are found
		// by their Russian text.
		Play.Tap("Language: English");
		Assert.True(Play.Shows("Язык: русский"));
		Assert.Equal("Первые очки", Play.Get<XmlManager>("XmlManager").GetAcievementValue(0, "ru_Title"));
		Play.Tap("Сбросить рекорды");
		Play.Tap("Да");
		Assert.Equal(0, PlayerPrefs.GetInt("records_1"));
		Play.Tap("Показать FPS");
		Assert.Equal(1, PlayerPrefs.GetInt("Settings_FPS"));
		Play.Tap("Выключить музыку");
		Assert.Equal(0, PlayerPrefs.GetInt("Settings_Music"));
		Assert.False(Play.Get<AudioSource>("Main Camera").enabled);
		Play.Tap("Назад");
		Assert.True(Play.Shows("Играть"));
	}

	[Fact]
	public void ExitEndsThePlayerAndSavesPrefs()
	{
		Start();
		Play.Frames(1);
		Play.Tap("Exit");
		// Exit quits and saves the prefs with the launch count of 1.
		Assert.True(Engine.quitted);
		Assert.Contains("CountOfDownload\t1", File.ReadAllText(Play.Prefs));
	}

	[Fact]
	public void TreePifagorDrawsItsBranchesAtStart()
	{
		Start();
		Play.Frames(1);
		var branches = Engine.sceneObjects.Where(g => g.name.StartsWith("Branch(Clone)")).ToList();
		// The tree is built from 12 branch clones at more than one height.
		Assert.Equal(12, branches.Count);
		Assert.True(branches.Select(b => b.transform.position.y).Distinct().Count() > 1);
	}
}
