/*
 * Draws the game's main menu with Unity's immediate-mode GUI and switches between the start
 * screen, the difficulty choice, the shop, achievements, records, settings and a modal yes/no
 * dialog using a set of bool flags read in OnGUI. Persistent state lives in PlayerPrefs: gold,
 * records, settings, achievement points, and ownership and selection keys for each shop group.
 * Texts are fetched with xm.GetDataValue(language, section, index). A screen opens the dialog by
 * filling the Message strings and setting isMessage. Yes sets MessageBool, which that screen polls
 * and clears on a later pass. Most sizes derive from Screen height and the aspect ratio of
 * sprites_menu[0].
 */
using System.Collections.Generic;
using UnityEngine;

public class mainMenu : MonoBehaviour
{
	public GUIStyle guiStyle;
	/// <summary>
	/// Indexed directly in the drawing code (1–4, 6 and 8–14), so the list needs at least 15
	/// entries.
	/// </summary>
	public List<GUIStyle> l_guiStyle;

	float firstButtonPadding;

	/// <summary>
	/// Screen flags. startMenu shows the start screen, or the achievements list when isAchievement
	/// is also set. Each of the other flags draws its own panel. Opening the shop, records,
	/// settings or difficulty choice clears startMenu, and each back button sets it again.
	/// </summary>
	bool loadLevel = false;
	bool startMenu = true;
	bool isAchievement = false;
	bool isRepeatButtonContinueGame = false;
	bool isShowSettings = false;
	bool isShowRecords = false;
	bool isShowShop = false;

	public XmlManager xm;
	public DataIcons di;

	Vector2 achievementScrollviewLocation = Vector2.zero;
	/// <summary>
	/// isMessage keeps the dialog on screen. MessageBool is the single Yes result shared by every
	/// dialog, and it is consumed by whichever screen checks it first.
	/// </summary>
	bool isMessage = false;
	bool MessageBool = false;

	/// <summary>
	/// Assigned once in Start from the inspector font size, before OnGUI rescales the font. Records
	/// uses it as the height of its back button.
	/// </summary>
	float padding;

	string language;
	string MessageTitle;
	string MessageText;
	string MessageYes;
	string MessageNo;
	public GUISkin mySkin;

	/// <summary>
	/// Indices 0–3 are used: 0 sizes the main panel, 1 the settings panel, 2 the side buttons, and
	/// 3 is the coin shown in the shop.
	/// </summary>
	public List<Sprite> sprites_menu;
	public GUIStyle shopAndAchievementStyle;

	/// <summary>
	/// Localized difficulty names. start_menu fills this when it is empty, and the language toggle
	/// rebuilds it.
	/// </summary>
	List<string> l_difficult = new List<string>();

	/// <summary>
	/// Both counts are filled once by the lazy check in OnGUI.
	/// </summary>
	int obtainedAchievements;
	int countAchievements;

	/// <summary>
	/// Row of the shop item awaiting purchase confirmation, kept because the dialog answers on a
	/// later frame, when the loop index no longer refers to it.
	/// </summary>
	int memoryIndexOfPurchase;

	/// <summary>
	/// Index into the "selectLevel" texts for the tip shown on the difficulty screen. It is set to
	/// 1–6 when Play is pressed.
	/// </summary>
	int randomTip;

	void Start()
	{
		// Time.timeScale is global and survives scene loads, so it is reset to normal speed here.
		Time.timeScale = 1;
		// Counts each time this menu starts. OnGUI shows the rating dialog when the count reaches
		// 7 and then sets it to 8.
		PlayerPrefs.SetInt("CountOfDownload", PlayerPrefs.GetInt("CountOfDownload") + 1);
		// First run, with no language stored yet: music is turned on and the language is "ru" for
		// a Russian system language, otherwise "en".
		if (!PlayerPrefs.HasKey("Settings_language"))
		{
			PlayerPrefs.SetInt("Settings_Music", 1);
			GetComponent<DisableSoundAndMusic>().SetMusic(true);
			if (Application.systemLanguage.ToString() == "Russian")
			{
				PlayerPrefs.SetString("Settings_language", "ru");
			}
			else
			{
				PlayerPrefs.SetString("Settings_language", "en");
			}
		}
		language = PlayerPrefs.GetString("Settings_language");
		padding = guiStyle.fontSize;
		firstButtonPadding = (Screen.height - padding * 6) / 2;
		memoryIndexOfPurchase = 0;

	}

	void OnGUI()
	{
		// Lazy initialization on the first GUI pass. If the achievement count is 0, this check
		// repeats on every pass.
		if (countAchievements == 0)
		{
			countAchievements = xm.GetAchievementsCount();
			obtainedAchievements = CountHasGetAchievement();
		}
		GUI.skin = mySkin;
		// Font size is one twelfth of the panel width, where the panel is 90% of screen height
		// scaled by the width/height ratio of sprites_menu[0]. Example: height 1080 with bounds
		// 6×9 gives 972 / 9 × 6 = 648, so the font size is 54.
		guiStyle.fontSize = (int)(Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x) / 12;
		// The dialog is drawn both before and after the screens. The second call puts it on top of
		// whatever the active screen drew.
		if (isMessage)
		{
			Message(MessageTitle, MessageText, MessageYes, MessageNo, MessageBool);
		}
		if (startMenu)
		{
			// The achievements list replaces the start screen without clearing startMenu, so its
			// back button only needs to clear isAchievement.
			if (isAchievement)
			{
				if (di != null)
				{
					Achievements();
				}
				else
				{
					isAchievement = false;
				}
			}
			else
			{
				start_menu();
				// Fires once: the counter is moved to 8 right away, so later launches never equal
				// 7 again.
				if (PlayerPrefs.GetInt("CountOfDownload") == 7)
				{
					MessageTitle = xm.GetDataValue(language, "menu", 6);
					MessageText = xm.GetDataValue(language, "menu", 7);
					MessageYes = xm.GetDataValue(language, "menu", 8);
					MessageNo = xm.GetDataValue(language, "menu", 9);
					isMessage = true;
					PlayerPrefs.SetInt("CountOfDownload", 8);
					Debug.Log("2");
				}
				// Yes on the dialog opened above sets MessageBool. It is cleared here and the
				// counter is pinned at 8 before a URL is opened.
				if (MessageBool == true)
				{
					Debug.Log("1");
					MessageBool = false;
					Application.OpenURL("market://details?id=com.gmail.quaravia.balance2d");
					PlayerPrefs.SetInt("CountOfDownload", 8);
				}
			}
		}
		if (loadLevel)
		{
			load_SelectLevel();
		}
		if (isShowSettings)
		{
			Settings();
		}
		if (isShowRecords)
		{
			Records();
		}
		if (isShowShop)
		{
			Shop();
		}

		if (isMessage)
		{
			Message(MessageTitle, MessageText, MessageYes, MessageNo, MessageBool);
		}
	}

	/// <summary>
	/// Draws the shop for the group stored in "ShopGroup". Ownership is kept under
	/// "SI_Id={k}group={g}" and the current choice under the same key with "isSelect" appended.
	/// </summary>
	public void Shop()
	{
		shopAndAchievementStyle.fontSize = (int)(Screen.height * 0.05f);
		GUI.Label(new Rect(Screen.width * 0.44f, Screen.height * 0.005f, Screen.height * 0.1f, Screen.height * 0.1f), sprites_menu[3].texture);
		GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.03f, Screen.width * 0.1f, Screen.height * 0.06f), "" + PlayerPrefs.GetFloat("Player_Gold"), shopAndAchievementStyle);
		shopAndAchievementStyle.fontSize = (int)(Screen.height * 0.035f);

		// Tab buttons for groups 0–2. The active tab is drawn larger around the same centre. For
		// tab 1 the active rect is x 0.276 with width 0.058 and the idle rect is x 0.28 with width
		// 0.05, so both are centred at 0.305 of screen width.
		if (PlayerPrefs.GetInt("ShopGroup") == 0)
		{
			if (GUI.Button(new Rect(Screen.width * 0.196f, Screen.height * 0.012f, Screen.width * 0.058f, Screen.width * 0.058f), "", l_guiStyle[10]))
			{
				PlayerPrefs.SetInt("ShopGroup", 0);
			}
		}
		else
		{
			if (GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.016f, Screen.width * 0.05f, Screen.width * 0.05f), "", l_guiStyle[10]))
			{
				PlayerPrefs.SetInt("ShopGroup", 0);
			}
		}

		if (PlayerPrefs.GetInt("ShopGroup") == 1)
		{
			if (GUI.Button(new Rect(Screen.width * 0.276f, Screen.height * 0.012f, Screen.width * 0.058f, Screen.width * 0.058f), "", l_guiStyle[11]))
			{
				PlayerPrefs.SetInt("ShopGroup", 1);
			}
		}
		else
		{
			if (GUI.Button(new Rect(Screen.width * 0.28f, Screen.height * 0.016f, Screen.width * 0.05f, Screen.width * 0.05f), "", l_guiStyle[11]))
			{
				PlayerPrefs.SetInt("ShopGroup", 1);
			}
		}

		if (PlayerPrefs.GetInt("ShopGroup") == 2)
		{
			if (GUI.Button(new Rect(Screen.width * 0.356f, Screen.height * 0.012f, Screen.width * 0.058f, Screen.width * 0.058f), "", l_guiStyle[12]))
			{
				PlayerPrefs.SetInt("ShopGroup", 2);
			}
		}
		else
		{
			if (GUI.Button(new Rect(Screen.width * 0.36f, Screen.height * 0.016f, Screen.width * 0.05f, Screen.width * 0.05f), "", l_guiStyle[12]))
			{
				PlayerPrefs.SetInt("ShopGroup", 2);
			}
		}

		int itemCount = xm.GetShopItemsCount(PlayerPrefs.GetInt("ShopGroup"));

		// Item 0 of every group is marked owned on first view, so each group always has a usable
		// default.
		if (PlayerPrefs.GetInt("SI_Id=0group=" + PlayerPrefs.GetInt("ShopGroup")) == 0)
		{
			PlayerPrefs.SetInt("SI_Id=0group=" + PlayerPrefs.GetInt("ShopGroup"), 1);
		}
		// If no item in the group is selected, item 0 becomes selected. Example with 3 items and
		// none flagged: k=0 and k=1 pass, and k=2 (the last) selects item 0. With 0 items the loop
		// does nothing.
		for (int k = 0; k < itemCount; k++)
		{
			if (PlayerPrefs.GetInt("SI_Id=" + k + "group=" + PlayerPrefs.GetInt("ShopGroup") + "isSelect") == 1)
			{
				break;
			}
			else if (k == itemCount - 1)
			{
				PlayerPrefs.SetInt("SI_Id=" + 0 + "group=" + PlayerPrefs.GetInt("ShopGroup") + "isSelect", 1);
			}
		}

		// Content height is itemCount × 20% of screen height, one slot per row. Each row's box
		// takes 15% of that, which leaves a gap between rows.
		scrollViewVector = GUI.BeginScrollView(new Rect(Screen.width * 0.2f, Screen.height * 0.13f, Screen.width * 0.62f, Screen.height * 0.7f), scrollViewVector, new Rect(0, 0, Screen.width * 0.2f, itemCount * Screen.height * 0.2f));
		for (int k = 0; k < itemCount; k++)
		{
			GUI.Box(new Rect(0, k * Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.15f), "", l_guiStyle[6]);

			string title = xm.GetShopItemValue(PlayerPrefs.GetInt("ShopGroup"), k, PlayerPrefs.GetString("Settings_language") + "_Title");

			shopAndAchievementStyle.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(0, k * Screen.height * 0.2f + Screen.height * 0.025f, Screen.width * 0.6f, Screen.height * 0.2f), title, shopAndAchievementStyle);

			shopAndAchievementStyle.alignment = TextAnchor.UpperLeft;
			GUI.Label(new Rect(Screen.width * 0.12f, k * Screen.height * 0.2f + Screen.height * 0.06f, Screen.width * 0.3f, Screen.height * 0.2f), xm.GetShopItemValue(PlayerPrefs.GetInt("ShopGroup"), k, PlayerPrefs.GetString("Settings_language") + "_Desription"), shopAndAchievementStyle);

			if (k != 0)
			{
				if (di.GetIconQuestionMark() != null)
				{
					GUI.Label(new Rect(Screen.width * 0.02f, k * Screen.height * 0.2f + Screen.height * 0.02f, Screen.height * 0.10f / di.GetIconFirst().height * di.GetIconFirst().width, Screen.height * 0.10f), di.GetIconFirst(), shopAndAchievementStyle);
				}
				else
				{
					Debug.Log("Ты забыл texture2d c пальцем вверх");
				}
			}

			// Items in group 3 always take the buy branch, whatever their ownership key holds.
			if (isGetShopItem(k) && PlayerPrefs.GetInt("ShopGroup") != 3)
			{
				// An owned item shows a green label if it is selected. Otherwise it shows a button
				// that clears the flag on every item in the group, applies the item through
				// SelectShopItem and then flags only this item, so exactly one item stays
				// selected.
				if (PlayerPrefs.GetInt("SI_Id=" + k + "group=" + PlayerPrefs.GetInt("ShopGroup") + "isSelect") >= 1)
				{
					shopAndAchievementStyle.normal.textColor = new Color(0.01f, 0.50f, 0.01f);
					GUI.Label(new Rect(Screen.width * 0.48f, Screen.height * 0.05f + k * Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.06f), xm.GetDataValue(language, "shop", 8), shopAndAchievementStyle);
					shopAndAchievementStyle.normal.textColor = Color.black;
				}
				else
				{
					if (GUI.Button(new Rect(Screen.width * 0.48f, Screen.height * 0.05f + k * Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.06f), xm.GetDataValue(language, "shop", 5), shopAndAchievementStyle))
					{
						for (int i = 0; i < itemCount; i++)
						{
							PlayerPrefs.SetInt("SI_Id=" + i + "group=" + PlayerPrefs.GetInt("ShopGroup") + "isSelect", 0);
						}
						SelectShopItem(PlayerPrefs.GetInt("ShopGroup"), k);
						PlayerPrefs.SetInt("SI_Id=" + k + "group=" + PlayerPrefs.GetInt("ShopGroup") + "isSelect", 1);
					}
				}
			}
			else
			{
				GUI.Label(new Rect(Screen.width * 0.48f, Screen.height * 0.06f + k * Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.1f), xm.GetDataValue(language, "shop", 7) + " " + xm.GetShopItemValue(PlayerPrefs.GetInt("ShopGroup"), k, "Gold"), shopAndAchievementStyle);
				// The buy button uses a font 1.3 times larger. The previous size is restored at
				// the end of this branch.
				int fontSizememory = shopAndAchievementStyle.fontSize;
				shopAndAchievementStyle.fontSize = (int)(shopAndAchievementStyle.fontSize * 1.3f);
				if (GUI.Button(new Rect(Screen.width * 0.48f, Screen.height * 0.015f + k * Screen.height * 0.2f, Screen.width * 0.12f, Screen.height * 0.16f), xm.GetDataValue(language, "shop", 6), shopAndAchievementStyle))
				{
					// Throws if the item's "Gold" value is not a number. Group 3 skips both the
					// price check and the dialog and adds a fixed amount of gold by row index
					// (1000, 5000, 10000 or 50000). Rows past 3 add nothing.
					if (float.Parse(xm.GetShopItemValue(PlayerPrefs.GetInt("ShopGroup"), k, "Gold")) <= PlayerPrefs.GetFloat("Player_Gold") || PlayerPrefs.GetInt("ShopGroup") == 3)
					{
						if (PlayerPrefs.GetInt("ShopGroup")!= 3)
						{
							MessageTitle = xm.GetDataValue(language, "shop", 0);
							MessageText = xm.GetDataValue(language, "shop", 1) + title;
							MessageYes = xm.GetDataValue(language, "shop", 2);
							MessageNo = xm.GetDataValue(language, "shop", 3);
							isMessage = true;
							// The purchase itself waits for Yes in the dialog, so the row is
							// remembered here.
							memoryIndexOfPurchase = k;
						}else
						{
							switch(k)
							{
							case 0:
								PlayerPrefs.SetFloat("Player_Gold",PlayerPrefs.GetFloat("Player_Gold") + 1000);
								break;
							case 1:
								PlayerPrefs.SetFloat("Player_Gold",PlayerPrefs.GetFloat("Player_Gold") + 5000);
								break;
							case 2:
								PlayerPrefs.SetFloat("Player_Gold",PlayerPrefs.GetFloat("Player_Gold") + 10000);
								break;
							case 3:
								PlayerPrefs.SetFloat("Player_Gold",PlayerPrefs.GetFloat("Player_Gold") + 50000);
								break;
							}
							
						}
					}
					else
					{
						Debug.Log("Нехватиает денег. У тебя только " + PlayerPrefs.GetFloat("Player_Gold"));
					}
				}
				// Runs in the first unowned row drawn after Yes. It charges and marks
				// memoryIndexOfPurchase, not the current k, so the item chosen earlier is the one
				// bought.
				if (MessageBool)
				{
					PlayerPrefs.SetFloat("Player_Gold", PlayerPrefs.GetFloat("Player_Gold") - float.Parse(xm.GetShopItemValue(PlayerPrefs.GetInt("ShopGroup"), memoryIndexOfPurchase, "Gold")));
					PlayerPrefs.SetInt("SI_Id=" + memoryIndexOfPurchase + "group=" + PlayerPrefs.GetInt("ShopGroup"), 1);
					Debug.Log("Куплено, остаток денег = " + PlayerPrefs.GetFloat("Player_Gold"));
					Debug.Log("i = " + memoryIndexOfPurchase);
					MessageBool = false;
				}
				shopAndAchievementStyle.fontSize = fontSizememory;
			}
		}

		//Меняет местоположение ScrollView
		if (Input.touchCount > 0)
		{
			// Touch drag scrolls the list. The check for Repaint applies the delta once per frame,
			// because OnGUI runs for several events in each frame.
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Moved && Event.current.type == EventType.Repaint)
				scrollViewVector.y += touch.deltaPosition.y;
		}
		GUI.EndScrollView();
		if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.85f, Screen.width * 0.5f, Screen.height * 0.10f), xm.GetDataValue(language, "shop", 4), l_guiStyle[6]))
		{
			isShowShop = false;
			startMenu = true;
		}
	}
	/// <summary>
	/// Writes the PlayerPrefs values tied to a selected item. Group 0 stores an index range, for
	/// example id 3 gives minIndexObject 10 and maxIndexObject 15. Group 1 stores addLives and
	/// addMultipleLives, and group 2 stores psMin and psMax. Group 3, and ids with no case, write
	/// nothing.
	/// </summary>
	void SelectShopItem(int group, int id)
	{
		switch (group)
		{
		case 0://items
			Debug.Log(id);
			switch (id)
			{
			case 0:
				PlayerPrefs.SetInt("minIndexObject", 0);
				PlayerPrefs.SetInt("maxIndexObject", 2);
				break;
			case 1:
				PlayerPrefs.SetInt("minIndexObject", 2);
				PlayerPrefs.SetInt("maxIndexObject", 6);
				break;
			case 2:
				PlayerPrefs.SetInt("minIndexObject", 6);
				PlayerPrefs.SetInt("maxIndexObject", 10);
				break;
			case 3:
				PlayerPrefs.SetInt("minIndexObject", 10);
				PlayerPrefs.SetInt("maxIndexObject", 15);
				break;
			case 4:
				PlayerPrefs.SetInt("minIndexObject", 15);
				PlayerPrefs.SetInt("maxIndexObject", 19);
				break;
			case 5:
				PlayerPrefs.SetInt("minIndexObject", 20);
				PlayerPrefs.SetInt("maxIndexObject", 21);
				break;
			case 6:
				PlayerPrefs.SetInt("minIndexObject", 0);
				PlayerPrefs.SetInt("maxIndexObject", 21);
				break;
			}
			break;
		case 1://lives
			switch (id)
			{
			case 0:
				PlayerPrefs.SetInt("addLives", 0);
				PlayerPrefs.SetInt("addMultipleLives", 1);
				break;
			case 1:
				PlayerPrefs.SetInt("addLives", 1);
				PlayerPrefs.SetInt("addMultipleLives", 1);
				break;
			case 2:
				PlayerPrefs.SetInt("addLives", 5);
				PlayerPrefs.SetInt("addMultipleLives", 1);
				break;
			case 3:
				PlayerPrefs.SetInt("addLives", 0);
				PlayerPrefs.SetInt("addMultipleLives", 2);
				break;
			case 4:
				PlayerPrefs.SetInt("addLives", 0);
				PlayerPrefs.SetInt("addMultipleLives", 3);
				break;
			case 5:
				PlayerPrefs.SetInt("addLives", 0);
				PlayerPrefs.SetInt("addMultipleLives", 10);
				break;
			}
			break;
		case 2:
			switch (id)
			{
			case 0:
				PlayerPrefs.SetInt("psMin", -1);
				PlayerPrefs.SetInt("psMax", -1);
				break;
			case 1:
				PlayerPrefs.SetInt("psMin", 0);
				PlayerPrefs.SetInt("psMax", 5);
				break;
			case 2:
				PlayerPrefs.SetInt("psMin", 5);
				PlayerPrefs.SetInt("psMax", 8);
				break;
			case 3:
				PlayerPrefs.SetInt("psMin", 8);
				PlayerPrefs.SetInt("psMax", 15);
				break;
			}
			break;
		case 3:
			break;
		default:
			Debug.LogError("Здесь же всего 3 группы, а тебе нужна " + group);
			break;
		}
	}
	/// <summary>
	/// Difficulty screen. Each of the three buttons stores Settings_difficult as 0, 1 or 2 and
	/// loads the same scene.
	/// </summary>
	void load_SelectLevel()
	{
		float padding = Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x * 0.13f;
		guiStyle.fontSize = (int)(Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x) / 12;
		GUI.Box(new Rect(Screen.width / 4, Screen.height * 0.05f, Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x, Screen.height * 0.90f), "", l_guiStyle[2]);
		guiStyle.alignment = TextAnchor.MiddleCenter;
		if (GUI.Button(new Rect (Screen.width / 4, Screen.height * 0.2f + Screen.height * 0.09f * 0, Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x, Screen.height * 0.09f), xm.GetDataValue(language, "settings", 0), guiStyle))
		{
			PlayerPrefs.SetInt("Settings_difficult", 0);
            Application.LoadLevel("balance_main_space");
		}
		if (GUI.Button(new Rect (Screen.width / 4, Screen.height * 0.3f + Screen.height * 0.09f * 0, Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x, Screen.height * 0.09f), xm.GetDataValue(language, "settings", 1), guiStyle))
		{
			PlayerPrefs.SetInt("Settings_difficult", 1);
            Application.LoadLevel("balance_main_space");
		}
		if (GUI.Button(new Rect (Screen.width / 4, Screen.height * 0.4f + Screen.height * 0.09f * 0, Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x, Screen.height * 0.09f), xm.GetDataValue(language, "settings", 2), guiStyle))
		{
			PlayerPrefs.SetInt("Settings_difficult", 2);
            Application.LoadLevel("balance_main_space");
		}
		// The tip uses the font size divided by 1.7, and the next statement recomputes the normal
		// size. Random.Range(1, 7) gives integers 1–6, so "selectLevel" index 0, used for the back
		// button, is never shown as a tip.
		guiStyle.fontSize = (int)(guiStyle.fontSize / 1.7);
		GUI.Label(new Rect(Screen.width * 0.30f, Screen.height * 0.55f + Screen.height * 0.09f * 0, Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x - Screen.width * 0.12f, Screen.height * 0.09f), xm.GetDataValue(language, "selectLevel", randomTip), guiStyle);
		guiStyle.fontSize = (int)(Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x) / 12;
		if (GUI.Button(new Rect (Screen.width / 4, Screen.height * 0.6f + Screen.height * 0.09f * 1, Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x, Screen.height * 0.09f), xm.GetDataValue(language, "selectLevel", 0), guiStyle))
		{
			startMenu= true;
			loadLevel = false;
		}
		guiStyle.alignment = TextAnchor.UpperLeft;
	}

	/// <summary>
	/// Settings panel, centred horizontally and sized from the aspect ratio of sprites_menu[1].
	/// Buttons are stacked at multiples of a local padding equal to 13% of the main panel width.
	/// </summary>
	void Settings()
	{
		float padding = Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x * 0.13f;
		guiStyle.fontSize = (int)(Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x) / 12;
		GUI.BeginGroup(new Rect(Screen.width / 2 - Screen.height * 0.90f / sprites_menu[1].bounds.size.y * sprites_menu[1].bounds.size.x / 2, Screen.height * 0.05f, Screen.height * 0.90f / sprites_menu[1].bounds.size.y * sprites_menu[1].bounds.size.x, Screen.height * 0.90f), l_guiStyle[3]);
		if (GUI.Button(new Rect(padding, padding * 1, 500, padding), xm.GetDataValue(language, "settings", 3), guiStyle))
		{
			// Any stored value other than "en" switches to "en". xm.LoadAchievements is called
			// again and the difficulty names are rebuilt in the new language.
			if (PlayerPrefs.GetString("Settings_language") == "en")
			{
				PlayerPrefs.SetString("Settings_language", "ru");
				language = PlayerPrefs.GetString("Settings_language");
				xm.LoadAchievements();
				l_difficult.Clear();
				l_difficult.Add(xm.GetDataValue(language, "settings", 0));
				l_difficult.Add(xm.GetDataValue(language, "settings", 1));
				l_difficult.Add(xm.GetDataValue(language, "settings", 2));
			}
			else
			{
				PlayerPrefs.SetString("Settings_language", "en");
				language = PlayerPrefs.GetString("Settings_language");
				xm.LoadAchievements();
				l_difficult.Clear();
				l_difficult.Add(xm.GetDataValue(language, "settings", 0));
				l_difficult.Add(xm.GetDataValue(language, "settings", 1));
				l_difficult.Add(xm.GetDataValue(language, "settings", 2));
			}
		}
		if (GUI.Button(new Rect(padding, padding * 2, 500, padding), xm.GetDataValue(language, "settings", 4), guiStyle))
		{
			MessageTitle = xm.GetDataValue(language, "settings", 11);
			MessageText = xm.GetDataValue(language, "settings", 12);
			MessageYes = xm.GetDataValue(language, "settings", 13);
			MessageNo = xm.GetDataValue(language, "settings", 14);
			isMessage = true;
		}
		// Yes on the reset dialog opened just above clears the five stored records.
		if (MessageBool == true)
		{
			PlayerPrefs.SetInt("records_5", 0);
			PlayerPrefs.SetInt("records_4", 0);
			PlayerPrefs.SetInt("records_3", 0);
			PlayerPrefs.SetInt("records_2", 0);
			PlayerPrefs.SetInt("records_1", 0);
			MessageBool = false;
		}
		if (PlayerPrefs.GetInt("Settings_FPS") == 0)
		{
			if (GUI.Button(new Rect(padding, padding * 3, 600, padding), xm.GetDataValue(language, "settings", 5), guiStyle))
			{
				PlayerPrefs.SetInt("Settings_FPS", 1);
			}
		}
		else
		{
			if (GUI.Button(new Rect(padding, padding * 3, 600, padding), xm.GetDataValue(language, "settings", 15), guiStyle))
			{
				PlayerPrefs.SetInt("Settings_FPS", 0);
			}
		}
		// Any value of 1 or more counts as music on. The PlayerPrefs value and
		// DisableSoundAndMusic are always changed together.
		if (PlayerPrefs.GetInt("Settings_Music") >= 1)
		{
			if (GUI.Button(new Rect(padding, padding * 4, 600, padding), xm.GetDataValue(language, "settings", 7), guiStyle))
			{
				PlayerPrefs.SetInt("Settings_Music", 0);
				GetComponent<DisableSoundAndMusic>().SetMusic(false);
			}
		}
		else
		{
			if (GUI.Button(new Rect(padding, padding * 4, 600, padding), xm.GetDataValue(language, "settings", 9), guiStyle))
			{
				PlayerPrefs.SetInt("Settings_Music", 1);
				GetComponent<DisableSoundAndMusic>().SetMusic(true);
			}
		}
		if (GUI.Button(new Rect(padding, padding * 7, 300, padding), xm.GetDataValue(language, "settings", 10), guiStyle))
		{
			startMenu = true;
			isShowSettings = false;
		}
		GUI.EndGroup();
	}
	/// <summary>
	/// Lists records_1 to records_5, one row per 9% of screen height. The back button sits in row
	/// 6, which leaves row 5 empty.
	/// </summary>
	void Records()
	{
		GUI.Box(new Rect(Screen.width / 4, Screen.height * 0.05f, Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x, Screen.height * 0.90f), "", l_guiStyle[2]);
		guiStyle.alignment = TextAnchor.UpperCenter;
		for (int i = 0; i < 5; i++)
		{
			GUI.Label(new Rect(Screen.width / 4, Screen.height * 0.2f + Screen.height * 0.09f * i, Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x, 30), PlayerPrefs.GetInt("records_" + (i + 1)) + "", guiStyle);
		}
		if (GUI.Button(new Rect(Screen.width / 4, Screen.height * 0.2f + Screen.height * 0.09f * 6, Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x, padding), xm.GetDataValue(language, "records", 0), guiStyle))
		{
			isShowRecords = false;
			startMenu = true;
		}
		guiStyle.alignment = TextAnchor.UpperLeft;
	}
	void Choise_Difficulty()
	{
	}

	/// <summary>
	/// Start screen: two side buttons showing the achievement count and gold, plus a vertical stack
	/// of six menu buttons placed at multiples of a padding equal to 15% of the panel width.
	/// </summary>
	void start_menu()
	{
		if (l_difficult.Count == 0)
		{
			l_difficult.Add(xm.GetDataValue(language, "settings", 0));
			l_difficult.Add(xm.GetDataValue(language, "settings", 1));
			l_difficult.Add(xm.GetDataValue(language, "settings", 2));
		}
		float padding = Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x * 0.15f;
		guiStyle.fontSize = (int)(Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x) / 12;
		l_guiStyle[4].fontSize = (int)(Screen.height * 0.07f);
		l_guiStyle[4].contentOffset = new Vector2(Screen.width * 0.03f, 0);

		// Side buttons sit just to the right of the main panel, and their width keeps the aspect
		// ratio of sprites_menu[2]. The achievement button only sets isAchievement, since that
		// list is drawn inside the startMenu branch.
		if (GUI.Button(new Rect (Screen.width / 4 + Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x, Screen.height * 0.15f, Screen.height * 0.20f / sprites_menu[2].bounds.size.y * sprites_menu[2].bounds.size.x, Screen.height * 0.2f),obtainedAchievements + "/" +countAchievements, l_guiStyle[4]))
		{
			isAchievement = true;
		}
		// Icon drawn over the side button. Its click result is ignored, and its width keeps the
		// aspect ratio of the style's background texture.
		GUI.Button(new Rect(Screen.width / 4 + Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x + Screen.width * 0.04f, Screen.height * 0.15f + Screen.height * 0.06f, Screen.height * 0.08f / l_guiStyle[13].normal.background.height * l_guiStyle[13].normal.background.width, Screen.height * 0.08f), "", l_guiStyle[13]);

		if (GUI.Button(new Rect (Screen.width / 4 + Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x, Screen.height * 0.45f, Screen.height * 0.20f / sprites_menu[2].bounds.size.y * sprites_menu[2].bounds.size.x, Screen.height * 0.2f), "" + PlayerPrefs.GetFloat("Player_Gold"), l_guiStyle[4]))
		{
			isShowShop = true;
			startMenu = false;
		}
		GUI.Button(new Rect(Screen.width / 4 + Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x + Screen.width * 0.04f, Screen.height * 0.45f + Screen.height * 0.06f, Screen.height * 0.08f / l_guiStyle[14].normal.background.height * l_guiStyle[14].normal.background.width, Screen.height * 0.08f), "", l_guiStyle[14]);
		

		GUI.BeginGroup(new Rect(Screen.width / 4, Screen.height * 0.05f, Screen.height * 0.90f / sprites_menu[0].bounds.size.y * sprites_menu[0].bounds.size.x, Screen.height * 0.90f), l_guiStyle[2]);
		if (GUI.Button(new Rect(padding, padding * 1, 300, padding), xm.GetDataValue(language, "menu", 0), guiStyle))
		{
			startMenu = false;
			// Chosen once per press, so the tip stays the same for the whole time the difficulty
			// screen is open.
			randomTip = Random.Range(1, 7);
			Debug.Log(randomTip);
			loadLevel = true;
		}
		if (GUI.Button(new Rect(padding, padding * 2, 300, padding), xm.GetDataValue(language, "menu", 1), guiStyle))
		{
			isShowShop = true;
			startMenu = false;
		}
		if (GUI.Button(new Rect(padding, padding * 3, 300, padding), xm.GetDataValue(language, "menu", 2), guiStyle))
		{
			isAchievement = true;
		}
		if (GUI.Button(new Rect(padding, padding * 4, 300, padding), xm.GetDataValue(language, "menu", 3), guiStyle))
		{
			isShowRecords = true;
			startMenu = false;
		}
		if (GUI.Button(new Rect(padding, padding * 5, 300, padding), xm.GetDataValue(language, "menu", 4), guiStyle))
		{
			startMenu = false;
			isShowSettings = true;
		}
		if (GUI.Button(new Rect(padding, padding * 6, 300, padding), xm.GetDataValue(language, "menu", 5), guiStyle))
		{
			Application.Quit();
		}
		GUI.EndGroup();
	}

	/// <summary>
	/// Scroll offset shared by Shop and Achievements, so each list opens at the position the other
	/// one left.
	/// </summary>
	Vector2 scrollViewVector = Vector2.zero;

	/// <summary>
	/// Achievements list. Completed rows show a label and their icon. Open rows show the reward,
	/// the progress against "PointsPlayerNeed" and a placeholder icon.
	/// </summary>
	void Achievements()
	{
		int count = xm.GetAchievementsCount();
		shopAndAchievementStyle.fontSize = (int)(Screen.height * 0.035f);
		l_guiStyle[4].fontSize = (int)(Screen.height * 0.035f);

		// The counter at the top only sets a flag that is already true while this list is shown.
		if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.02f, Screen.height * 0.25f, Screen.height * 0.12f), obtainedAchievements + "/" + countAchievements, l_guiStyle[4]))
		{
			isAchievement = true;
		}
		GUI.Button(new Rect(Screen.width * 0.43f, Screen.height * 0.06f, Screen.height * 0.04f / l_guiStyle[13].normal.background.height * l_guiStyle[13].normal.background.width, Screen.height * 0.04f), "", l_guiStyle[13]);

		scrollViewVector = GUI.BeginScrollView(new Rect(Screen.width * 0.2f, Screen.height * 0.13f, Screen.width * 0.62f, Screen.height * 0.7f), scrollViewVector, new Rect(0, 0, Screen.width * 0.2f, xm.GetAchievementsCount() * Screen.height * 0.2f));
		for (int k = 0; k < count; k++)
		{
			GUI.Box(new Rect(0, k * Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.15f), "", l_guiStyle[6]);

			string title = xm.GetAcievementValue(k, PlayerPrefs.GetString("Settings_language") + "_Title");

			shopAndAchievementStyle.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(0, k * Screen.height * 0.2f + Screen.height * 0.025f, Screen.width * 0.6f, Screen.height * 0.2f), title, shopAndAchievementStyle);
			shopAndAchievementStyle.alignment = TextAnchor.UpperLeft;
			GUI.Label(new Rect(Screen.width * 0.1f, k * Screen.height * 0.2f + Screen.height * 0.06f, Screen.width * 0.3f, Screen.height * 0.2f), xm.GetAcievementValue(k, PlayerPrefs.GetString("Settings_language") + "_Desription"), shopAndAchievementStyle);


			if (isGetAchievement(k))
			{ 
				GUI.Label(new Rect(Screen.width * 0.46f, Screen.height * 0.05f + k * Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.1f), xm.GetDataValue(language, "achievements", 0), shopAndAchievementStyle);

				if (di.GetAchievementsIcon(k) != null)
				{
					GUI.Label(new Rect(Screen.width * 0.02f, k * Screen.height * 0.2f + Screen.height * 0.03f, Screen.height * 0.1f / di.GetAchievementsIcon(k).height * di.GetAchievementsIcon(k).width, Screen.height * 0.1f), di.GetAchievementsIcon(k));
				}
				else
				{
					Debug.Log("Ты забыл что-то (texture2d) c id = " + k);
				}
			}
			else
			{
				GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.04f + k * Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.1f), xm.GetDataValue(language, "achievements", 1) + " " + xm.GetAcievementValue(k, "Gold"), shopAndAchievementStyle);

				shopAndAchievementStyle.alignment = TextAnchor.UpperRight;
				// Whole-number progress prints as is, and anything else prints with two decimals.
				// For example, 3 gives "3/10" and 3.5 gives "3.50/10".
				if (PlayerPrefs.GetFloat("A_Id=" + k + "Points") % 1 == 0)
				{
					GUI.Label(new Rect(Screen.width * 0.46f, Screen.height * 0.08f + k * Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.1f), PlayerPrefs.GetFloat("A_Id=" + k + "Points") + "/" + xm.GetAcievementValue(k, "PointsPlayerNeed"), shopAndAchievementStyle);
				}else
				{
					GUI.Label(new Rect(Screen.width * 0.46f, Screen.height * 0.08f + k * Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.1f), PlayerPrefs.GetFloat("A_Id=" + k + "Points").ToString("f2") + "/" + xm.GetAcievementValue(k, "PointsPlayerNeed"), shopAndAchievementStyle);
				}
				shopAndAchievementStyle.alignment = TextAnchor.UpperLeft;
				if (di.GetIconQuestionMark() != null)
				{
					GUI.Label(new Rect(Screen.width * 0.02f, k * Screen.height * 0.2f + Screen.height * 0.05f, Screen.height * 0.1f / di.GetIconQuestionMark().height * di.GetIconQuestionMark().width, Screen.height * 0.1f), di.GetIconQuestionMark(), shopAndAchievementStyle);
				}
				else
				{
					Debug.Log("Ты забыл что-то (texture2d) c вопросительным знаком");
				}
			}
		}

		//Меняет местоположение ScrollView
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Moved && Event.current.type == EventType.Repaint)
				scrollViewVector.y += touch.deltaPosition.y;
		}

		GUI.EndScrollView();
		if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.85f, Screen.width * 0.5f, Screen.height * 0.10f), xm.GetDataValue(language, "records", 0), l_guiStyle[6]))
		{
			isAchievement = false;
		}
	}
	/// <summary>
	/// Modal yes/no dialog. Yes sets MessageBool and closes the dialog. No, or a click outside the
	/// panel, only closes it. The inputBool argument is overwritten and never read.
	/// </summary>
	public void Message(string Title, string text, string yes, string no, bool inputBool)
	{
		inputBool = false;
		guiStyle.alignment = TextAnchor.UpperCenter;
		// Font size and alignment change below; the end of the method puts them back.
		int fontSizeMemory = guiStyle.fontSize;

		// This first Yes/No pair gets the click before the full-screen button further down can
		// take it.
		if (GUI.Button(new Rect((Screen.width - Screen.width * 0.6f) / 2 + Screen.width * 0.06f, Screen.height * 0.5f, Screen.width * 0.22f, Screen.height * 0.15f), yes, l_guiStyle[1]))
		{
			MessageBool = true;
			isMessage = false;
		}
		if (GUI.Button(new Rect((Screen.width - Screen.width * 0.6f) / 2 + Screen.width * 0.06f + Screen.width * 0.23f, Screen.height * 0.5f, Screen.width * 0.22f, Screen.height * 0.15f), no, l_guiStyle[1]))
		{
			isMessage = false;
		}
		// Panel background drawn as a button with no action, so clicks on the panel are used here
		// and do not reach the full-screen close button.
		if (GUI.Button(new Rect((Screen.width - Screen.width * 0.6f) / 2, Screen.height * 0.15f, Screen.width * 0.6f, Screen.width * 0.5f / l_guiStyle[9].normal.background.width * l_guiStyle[9].normal.background.height), "", l_guiStyle[9]))
		{
		}
		guiStyle.fontSize = (int)(Screen.height * 0.07f);
		guiStyle.alignment = TextAnchor.UpperCenter;
		GUI.Label(new Rect((Screen.width - Screen.width * 0.5f) / 2, Screen.height * 0.2f + Screen.height * 0.07f, Screen.width * 0.5f, Screen.height), Title, guiStyle);
		guiStyle.fontSize = (int)(Screen.height * 0.05f);
		GUI.Label(new Rect((Screen.width - Screen.width * 0.5f) / 2 + Screen.width * 0.04f, Screen.height * 0.3f + Screen.height * 0.05f, Screen.width * 0.42f, Screen.height), text, guiStyle);
		// Full-screen button that closes the dialog on any click no earlier control took.
		if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "", l_guiStyle[8]))
		{
			isMessage = false;
		}
		// Yes and No are drawn again so they appear above the full-screen layer. Both pairs share
		// rects and actions.
		l_guiStyle[1].fontSize = (int)(Screen.height * 0.08f);
		if (GUI.Button(new Rect((Screen.width - Screen.width * 0.6f) / 2 + Screen.width * 0.06f, Screen.height * 0.5f, Screen.width * 0.22f, Screen.height * 0.15f), yes, l_guiStyle[1]))
		{
			MessageBool = true;
			isMessage = false;
		}
		if (GUI.Button(new Rect((Screen.width - Screen.width * 0.6f) / 2 + Screen.width * 0.06f + Screen.width * 0.23f, Screen.height * 0.5f, Screen.width * 0.22f, Screen.height * 0.15f), no, l_guiStyle[1]))
		{
			isMessage = false;
		}
		guiStyle.alignment = TextAnchor.UpperLeft;
		guiStyle.fontSize = fontSizeMemory;
	}

	/// <summary>
	/// True once the stored points reach the required value. It logs an error but still returns
	/// true when the points exceed it, and it throws if the required value is not a number.
	/// </summary>
	public bool isGetAchievement(int id)
	{
		if (float.Parse(xm.GetAcievementValue(id, "PointsPlayerNeed")) <= PlayerPrefs.GetFloat("A_Id=" + id + "Points"))
		{
			if (float.Parse(xm.GetAcievementValue(id, "PointsPlayerNeed")) < PlayerPrefs.GetFloat("A_Id=" + id + "Points"))
			{
				Debug.LogError("PlayerPref more then xml in id = " + id);
			}
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Checks every achievement id in order. OnGUI assigns the result to obtainedAchievements only
	/// during its lazy initialization.
	/// </summary>
	public int CountHasGetAchievement()
	{
		int count = 0;
		for (int i = 0; i < xm.GetAchievementsCount(); i++)
		{
			if (isGetAchievement(i))
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Reads ownership for the group stored in "ShopGroup". A missing key counts as 0, meaning not
	/// owned.
	/// </summary>
	public bool isGetShopItem(int id)
	{
		if (PlayerPrefs.GetInt("SI_Id=" + id + "group=" + PlayerPrefs.GetInt("ShopGroup"), 0) >= 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
