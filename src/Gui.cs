/*
 * Draws the in-game IMGUI overlay on every GUI pass: a lives bar, labels for gold, score and
 * lives, a pause button, and two half-screen touch zones that steer through Main. It also draws a
 * pause menu, an achievement list, a sliding popup for newly earned achievements and the game-over
 * screen. Achievement progress is kept in PlayerPrefs under "A_Id=<id>Points" and compared with
 * the targets and gold rewards read from XmlManager. Repeating timers started in Start feed score
 * and play time into SetAchievementPoints(int, float). Shared flags and Time.timeScale decide
 * which panel shows; Time.timeScale is 0 while paused or after game over.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gui : MonoBehaviour {
	public Records r;
	public Main m;
	public XmlManager xm;
	public float vSbarValue;
	// Жизни
	public float gui_liveWidth;
	public float gui_liveHeight;
	// Достижения
	public float gui_getAchievementWidthMin;
	public float gui_getAchievementHeightMin;
	public float gui_getAchievementWidthMax;
	public float gui_getAchievementHeightMax;
	/// <summary>
	/// Vertical resting position that the popup slides up to; GUI_GetAchievement treats it as
	/// reached once HeightMin is within 0.01 of it.
	/// </summary>
	public float gui_getAchievementHeightTrue;
	/// <summary>
	/// How long the popup stays at rest before sliding back toward 1 (the bottom edge);
	/// gui_getAchievementTimeOfLerps is the Lerp fraction applied on each GUI call.
	/// </summary>
	public float gui_getAchievementTimer;
	public float gui_getAchievementTimeOfLerps;

	public float playerGold;

	public GUIStyle gs_player_lives_full;
	public GUIStyle gs_player_lives_current;
	public GUIStyle gs_transparentScreenButton;
	public GUIStyle gui_scroolVetricalAchievement;
	public GUIStyle gs_text;
	public GUIStyle gui_menuBackground;
	public GUIStyle gui_pause;
	/// <summary>
	/// Besides showing the controls, this flag lets gameOver grant achievement 11 only on its first
	/// call.
	/// </summary>
	bool isShowPauseAndControlls = true;
	public bool isGetAchive;
	private float gui_getAchievementTimerRun;
	bool isClickedGUIMenu = false;
	bool isGuiShowListOfAchievements = false;
	/// <summary>
	/// Reset to true at the end of each GUI_ShowMenu call; clearing it stops that menu's
	/// full-screen back button from resuming the game in the same pass.
	/// </summary>
	bool isRepeatButtonContinueGame = true;

	List<Texture2D> l_achievementsIcons = new List<Texture2D>();
	int AchievementId;
	private Vector2 scrollViewVector = Vector2.zero;
	
	private float timeBeginMemory;
	private int points;

	// для Текстур
	private Texture2D icon_questionMark;
	private DataIcons di;

	public GUISkin mySkin;

	void Start(){
		language = PlayerPrefs.GetString ("Settings_language");

		gui_menuBackground.fontSize = (int)(Screen.height * 0.07f);
		gs_text.fontSize = (int)(Screen.width * 0.1f);
		isShowPauseAndControlls = true;

		// Icons come from a DataIcons component on the "SomeData" object; if that object is
		// absent, di stays null and OnGUI skips the achievement popup.
		GameObject g = GameObject.Find ("SomeData");
		if (g != null) {
			di = g.GetComponent<DataIcons> ();
			l_achievementsIcons = di.GetListAchievementIcons ();
			icon_questionMark = di.GetIconQuestionMark();
		}
		playerGold = PlayerPrefs.GetFloat("Player_Gold");

		timeBeginMemory = Time.time;
		// Score ticks every 0.5 s after a 0.6 s delay; play-time achievements advance every 5 s.
		InvokeRepeating("SetAchievementPoints", 0.6f, 0.5f);
		InvokeRepeating("SetAchievementTime", 5, 5f);
	}

	void Update(){

	}

	/// <summary>
	/// Runs every five seconds. It adds those five seconds scaled to minutes, hours or days.
	/// </summary>
	void SetAchievementTime(){
		// Знаю, что криво, но там вычисления не нужны, быть умнее не хочу.
		SetAchievementPoints(4, 5f / 60);
		// Each call adds 5 seconds in that achievement's unit, so id 6 gains about 0.00139 per
		// call, and 720 calls (one hour) add 1.
		SetAchievementPoints(5, 5f / 60);
		SetAchievementPoints(6, 5f / 60 / 60);
		SetAchievementPoints(7, 5f / 60 / 60 / 24);
	}

	void SetAchievementPoints(){
		if (PlayerPrefs.GetInt ("firstTimePlay") != 0) {
			// Adds (difficulty + 1) * 5 per tick, so on difficulty 1 that is 10 every half second,
			// and 500 is reached after 50 ticks, or 25 seconds.
			points = (PlayerPrefs.GetInt ("Settings_difficult") + 1) * 5 + points;
			if (points >= 500) {
				// The threshold is also passed as the increment. If the XML target for id 0 is 500
				// and no progress is stored, then 500 - 0 is not greater than 500, so the
				// achievement completes on the first call.
				SetAchievementPoints (0, 500);
			}
			if (points >= 1000) {
				SetAchievementPoints (1, 1000);
			}
			if (points >= 2500) {
				SetAchievementPoints (2, 2500);
			}
			if (points >= 5000) {
				SetAchievementPoints (3, 5000);
			}
			// последнее достижение на повышенной сложности
			if (points >= 666 && PlayerPrefs.GetInt ("Settings_difficult") == 2) {
				// Only counts on difficulty 2.
				SetAchievementPoints (8, 666);
			}
		}
	}

	void OnGUI(){
		// Runs before everything else so that its full-screen button takes the first tap until the
		// help has been dismissed.
		PlayerFirstTime ();

		GUI.skin = mySkin;

		GUI_PlayerLive ();
		GUI_Pause_And_Controlls ();
		if (di != null) {
			GUI_GetAchievement ();
		}
		if (isGuiShowListOfAchievements) {
			GUI_ShowListOfAchievements ();
		} else if (isClickedGUIMenu) {
			GUI_ShowMenu ();
		}

		if (m.player_lives <= 0) {
			gameOver();
		}
		// Количество игрового золота
		gs_text.fontSize = (int)(Screen.width * 0.04f);
		GUI.Label (new Rect (Screen.width * 0.6f, Screen.height * 0.03f, Screen.width * 0.4f, Screen.height * 0.15f), xm.GetDataValue (language, "game", 0) + " " + playerGold, gs_text);
		GUI.Label (new Rect (Screen.width * 0.3f, Screen.height * 0.03f, Screen.width * 0.4f, Screen.height * 0.15f), xm.GetDataValue (language, "game", 1) + " " + points, gs_text);
		GUI.Label (new Rect (Screen.width * 0.05f, Screen.height * 0.1f, Screen.width * 0.4f, Screen.height * 0.15f), xm.GetDataValue (language, "game", 2) + " " + m.player_lives, gs_text);
	}

	void PlayerFirstTime(){
		if (PlayerPrefs.GetInt ("firstTimePlay") == 0) {
			// Score stays frozen while "firstTimePlay" is 0, because SetAchievementPoints() checks
			// the same key.
			if(GUI.Button (new Rect(0, 0, Screen.width, Screen.height), "", gs_transparentScreenButton)){
				PlayerPrefs.SetInt("firstTimePlay", 1);
				try {
					if (language == "ru") {
						GameObject.Find ("Help_ru").SetActive (false);
					}
					if (language == "en") {
						GameObject.Find ("Help_en").SetActive (false);
					}
				} catch{

				}
			}
		}
	}

	public void gameOver(){
		// Runs on every GUI pass while lives are 0 or below, so the screen and its button are
		// drawn again each time.
		m.ClearMemory();
		if (isShowPauseAndControlls) {
			SetAchievementPoints (11, 1);
		}
		isShowPauseAndControlls = false;
		// Freezes gameplay; Time.timeScale is global and stays at 0 until something sets it back.
		Time.timeScale = 0;
		// Width keeps the background texture's aspect at 0.2 screen heights. With a screen 1000
		// high and a 300x100 texture, the width is 200 / 100 * 300 = 600 and x is Screen.width / 2
		// - 300, which centres the box.
		GUI.Label(new Rect(Screen.width / 2 - Screen.height*0.2f / gui_menuBackground.normal.background.height * gui_menuBackground.normal.background.width / 2, Screen.height * 0.2f, Screen.height*0.2f / gui_menuBackground.normal.background.height * gui_menuBackground.normal.background.width, Screen.height * 0.2f), xm.GetDataValue (language, "game", 3), gui_menuBackground);
		GUI.Label(new Rect(Screen.width / 2 - Screen.height*0.2f / gui_menuBackground.normal.background.height * gui_menuBackground.normal.background.width / 2, Screen.height * 0.5f, Screen.height*0.2f / gui_menuBackground.normal.background.height * gui_menuBackground.normal.background.width, Screen.height * 0.2f), xm.GetDataValue (language, "game", 4) + " " + points, gui_menuBackground);
		if (GUI.Button (new Rect(0f, 0f, Screen.width, Screen.height), "", gs_transparentScreenButton)) {
			// Any tap saves the score as a record and loads the main scene.
			r.SetRecords (points);
			Application.LoadLevel ("balance_main_space");
		}
	}

	void GUI_GetAchievement(){
		achieveInformation = new GUIContent(xm.GetAcievementValue(AchievementId, PlayerPrefs.GetString("Settings_language") + "_Title"), l_achievementsIcons[AchievementId]);
		if (!isClickedGUIMenu) {// Достижения
			// Keeps the popup at a 0.38:0.15 width-to-height ratio, so a width of 0.38 gives a
			// height of 0.15.
			gui_getAchievementHeightMax = gui_getAchievementWidthMax * 0.15f / 0.38f;
			// The alignment set here is reset by hand further down.
			gs_text.fontSize = (int)(Screen.height * gui_getAchievementHeightMax * 0.2f);
			gs_text.alignment = TextAnchor.UpperCenter;
			// gui_menuBackground is shared with the menus, so its alignment is saved here and
			// restored before the group ends.
			TextAnchor textAnchor = gui_menuBackground.alignment;

			GUI.BeginGroup(new Rect(Screen.width * gui_getAchievementWidthMin, Screen.height * gui_getAchievementHeightMin, Screen.width * gui_getAchievementWidthMax, Screen.height * gui_getAchievementWidthMax));
			gui_menuBackground.alignment = TextAnchor.UpperCenter;
			// Backround
			GUI.Box(new Rect(0f, 0f, Screen.width * gui_getAchievementWidthMax, Screen.height * gui_getAchievementHeightMax), "", gui_menuBackground);
			gui_menuBackground.alignment = TextAnchor.MiddleCenter;
			
			// Название А
			GUI.Box(new Rect(0f, 0f, Screen.width * gui_getAchievementWidthMax + Screen.height * gui_getAchievementHeightMax * 0.6f, Screen.height * gui_getAchievementHeightMax), xm.GetAcievementValue(AchievementId, PlayerPrefs.GetString("Settings_language") + "_Title"), gui_menuBackground);
			// Вы получили достижение
			GUI.Label(new Rect(0f, Screen.width * 0.02f, Screen.width * gui_getAchievementWidthMax + Screen.height * gui_getAchievementHeightMax * 0.6f, Screen.height * gui_getAchievementHeightMax), xm.GetDataValue (language, "game", 5), gs_text);

			// Рисунок А
			Texture2D backgroundMemory = gui_menuBackground.normal.background;
			// The background is cleared so that this box shows only the icon, and then put back
			// for the other users of the style.
			gui_menuBackground.normal.background = null;
			GUI.Box(new Rect(Screen.width * 0.02f, (Screen.height / 2) * gui_getAchievementHeightMax * 0.4f, Screen.height * gui_getAchievementHeightMax * 0.6f, Screen.height * gui_getAchievementHeightMax * 0.6f), l_achievementsIcons[AchievementId], gui_menuBackground);
			gui_menuBackground.normal.background = backgroundMemory;

			gui_menuBackground.alignment = textAnchor;
			// Other labels expect gs_text to be top-left aligned.
			gs_text.alignment = TextAnchor.UpperLeft;
			GUI.EndGroup ();
			if (isGetAchive) {
				// Moves a fixed fraction of the remaining distance on each GUI call. For example,
				// from 1 toward 0.8 with a fraction of 0.1 it goes 0.98, 0.962, and so on. OnGUI
				// can run several times per frame, so the speed depends on the number of events.
				gui_getAchievementHeightMin = Mathf.Lerp (gui_getAchievementHeightMin, gui_getAchievementHeightTrue, gui_getAchievementTimeOfLerps);
				if (gui_getAchievementHeightMin <= gui_getAchievementHeightTrue + 0.01) {
					isGetAchive = false;
				}
				// The hold timer is refilled while the popup is still sliding in, so the countdown
				// starts only after it arrives.
				gui_getAchievementTimerRun = gui_getAchievementTimer;
			}
			if (gui_getAchievementTimerRun > 0) {
				gui_getAchievementTimerRun -= Time.deltaTime;
			} else {
				// Once the hold time runs out, the popup slides back toward 1, the bottom of the
				// screen.
				gui_getAchievementHeightMin = Mathf.Lerp (gui_getAchievementHeightMin, 1f, gui_getAchievementTimeOfLerps);
			}
		}
	}

	void OnApplicationQuit(){
		SaveGold ();
		// SaveGold only writes to PlayerPrefs; Save flushes it to disk before exit.
		PlayerPrefs.Save ();
	}

	void GUI_Pause_And_Controlls(){
		if (isShowPauseAndControlls) {
			// The button is 0.15 screen heights tall, and its width follows the pause texture's
			// aspect ratio.
			if(GUI.Button(new Rect(Screen.width*0.89f, Screen.height*0.015f, Screen.height*0.15f / gui_pause.normal.background.height * gui_pause.normal.background.width, Screen.height*0.15f), "", gui_pause)){
				// Hides the controls and opens the pause menu by toggling isClickedGUIMenu;
				// GUI_ShowMenu later turns the controls back on.
				SaveGold();
				isShowPauseAndControlls = false;// Прячем кнопки
				isClickedGUIMenu = !isClickedGUIMenu;// Возвращаем в первоначальное состояние, оно нужно чтобы isGetAchive меняло
				if (isClickedGUIMenu) {// Пауза
					Time.timeScale = 0;
				} else {
					Time.timeScale = 1;
				}
			} else if(GUI.RepeatButton(new Rect(0, 0, Screen.width/2, Screen.height), "", gs_transparentScreenButton) && Time.timeScale > 0){// Левая
				m.Pressing_A();
			} else if(GUI.RepeatButton(new Rect(Screen.width/2, 0, Screen.width/2, Screen.height), "", gs_transparentScreenButton) && Time.timeScale > 0){// Правая
				m.Pressing_D();
			}
		}
	}

	void GUI_ShowMenu(){
		// The three buttons sit at 0.2, 0.45 and 0.7 of the screen height, using the same
		// aspect-based centring as the game-over labels.
		if (GUI.Button (new Rect(Screen.width / 2 - Screen.height*0.2f / gui_menuBackground.normal.background.height * gui_menuBackground.normal.background.width / 2, Screen.height * 0.2f, Screen.height*0.2f / gui_menuBackground.normal.background.height * gui_menuBackground.normal.background.width, Screen.height * 0.2f), xm.GetDataValue (language, "game_pause", 0), gui_menuBackground)) {
			isShowPauseAndControlls = true;
			Time.timeScale = 1;
			isClickedGUIMenu = !isClickedGUIMenu;
		}
		if (GUI.Button(new Rect(Screen.width / 2 - Screen.height*0.2f / gui_menuBackground.normal.background.height * gui_menuBackground.normal.background.width / 2, Screen.height * 0.45f, Screen.height*0.2f / gui_menuBackground.normal.background.height * gui_menuBackground.normal.background.width, Screen.height * 0.2f), xm.GetDataValue (language, "game_pause", 1), gui_menuBackground)) {
			isRepeatButtonContinueGame = false;
			isGuiShowListOfAchievements = true;
		}
		if (GUI.Button(new Rect(Screen.width / 2 - Screen.height*0.2f / gui_menuBackground.normal.background.height * gui_menuBackground.normal.background.width / 2, Screen.height * 0.7f, Screen.height*0.2f / gui_menuBackground.normal.background.height * gui_menuBackground.normal.background.width, Screen.height * 0.2f), xm.GetDataValue (language, "game_pause", 2), gui_menuBackground)) {
			// Records elapsed seconds since Start times (10 + 10 * difficulty). For example, 30 s
			// on difficulty 1 gives 30 * 20 = 600.
			r.SetRecords ((int)(((Time.time - timeBeginMemory) * (10 + PlayerPrefs.GetInt("Settings_difficult") * 10))));
			isRepeatButtonContinueGame = false;
			// Restores normal time before loading, because Time.timeScale carries over to the next
			// scene.
			Time.timeScale = 1;
			Application.LoadLevel ("menu");
		}
		// A tap anywhere else resumes the game, unless a menu button already handled the click in
		// this pass.
		if (GUI.Button (new Rect(0f, 0f, Screen.width, Screen.height), "", gs_transparentScreenButton)) {// Назад
			if(isRepeatButtonContinueGame){
				isShowPauseAndControlls = true;
				Time.timeScale = 1;
				isClickedGUIMenu = !isClickedGUIMenu;
			}
		}
		isRepeatButtonContinueGame = true;
	}

	void GUI_ShowListOfAchievements(){
		int count = xm.GetAchievementsCount ();
		// размер шрифтов А
		gs_text.fontSize = (int)(Screen.height * 0.035f);
		//Вид А
		scrollViewVector = GUI.BeginScrollView(new Rect(Screen.width * 0.2f, Screen.height * 0.13f, Screen.width * 0.62f, Screen.height * 0.7f), scrollViewVector, new Rect(0, 0, Screen.width * 0.2f, xm.GetAchievementsCount() * Screen.height * 0.2f), false, false);
		for (int tr = 0; tr < count; tr++) {
			// Подложка А
			GUI.Box(new Rect(0, tr * Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.15f), "", gui_menuBackground);
			// Название А
			string title = xm.GetAcievementValue(tr, PlayerPrefs.GetString("Settings_language") + "_Title");
			gs_text.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(0f, tr * Screen.height * 0.2f + Screen.height * 0.025f, Screen.width * 0.6f, Screen.height * 0.2f), title, gs_text);
			gs_text.alignment = TextAnchor.UpperLeft;
			// Описание А
			GUI.Label(new Rect(Screen.width * 0.1f, tr * Screen.height * 0.2f + Screen.height * 0.06f, Screen.width * 0.3f, Screen.height * 0.2f), xm.GetAcievementValue(tr, PlayerPrefs.GetString("Settings_language") + "_Desription"), gs_text);
			// Получение А
			if(isGetAchievement(tr)){
				GUI.Label(new Rect(Screen.width * 0.46f, Screen.height * 0.05f + tr * Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.1f), xm.GetDataValue (language, "achievements", 0), gs_text);			
				if(di.GetAchievementsIcon(tr) != null){
					GUI.Label(new Rect(Screen.width * 0.02f, tr * Screen.height * 0.2f + Screen.height * 0.03f, Screen.height * 0.1f / di.GetAchievementsIcon(tr).height * di.GetAchievementsIcon(tr).width, Screen.height * 0.1f), di.GetAchievementsIcon(tr));
				} else{
					Debug.Log("Ты забыл что-то (texture2d) c id = " + tr);
				}
			} else {
				GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.04f + tr * Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.1f), xm.GetDataValue (language, "achievements", 1) + " " + xm.GetAcievementValue(tr, "Gold"), gs_text);

				gs_text.alignment = TextAnchor.UpperRight;
				// Whole-number progress is printed as it is; fractional progress, such as the
				// time-based achievements, is printed with two decimals, so 0.0833 shows as
				// "0.08".
				if(PlayerPrefs.GetFloat("A_Id=" + tr + "Points") % 1 == 0){
					GUI.Label(new Rect(Screen.width * 0.46f, Screen.height * 0.08f + tr * Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.1f), PlayerPrefs.GetFloat("A_Id=" + tr + "Points") + "/" + xm.GetAcievementValue(tr, "PointsPlayerNeed"), gs_text);
				} else {
					GUI.Label(new Rect(Screen.width * 0.46f, Screen.height * 0.08f + tr * Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.1f), PlayerPrefs.GetFloat("A_Id=" + tr + "Points").ToString("f2") + "/" + xm.GetAcievementValue(tr, "PointsPlayerNeed"), gs_text);
				}
				gs_text.alignment = TextAnchor.UpperLeft;
				if(di.GetIconQuestionMark() != null){
					GUI.Label(new Rect(Screen.width * 0.02f, tr * Screen.height * 0.2f + Screen.height * 0.05f, Screen.height * 0.1f / di.GetIconQuestionMark().height * di.GetIconQuestionMark().width, Screen.height * 0.1f), di.GetIconQuestionMark(), gs_text);
				} else{
					Debug.Log("Ты забыл что-то (texture2d) c вопросительным знаком");
				}
			}
		}
		// Manual scrolling from the first touch is applied inside the scroll view, before
		// EndScrollView.
		Touch touch;
		if (Input.touchCount > 0){
			touch = Input.touches [0];
			// Touch drag scrolls the view by hand, once a frame.
			if (touch.phase == TouchPhase.Moved && Event.current.type == EventType.Repaint) {
				scrollViewVector.y = scrollViewVector.y + touch.deltaPosition.y;
			}
		}
		GUI.EndScrollView();
		// Кнопка назад А
		if(GUI.Button (new Rect(Screen.width*0.25f, Screen.height*0.85f, Screen.width*0.5f, Screen.height*0.1f), xm.GetDataValue (language, "achievements", 2), gui_menuBackground)){
			// Clears the flag that GUI_ShowMenu checks before its full-screen back button resumes
			// the game.
			isRepeatButtonContinueGame = false;
			isGuiShowListOfAchievements = false;
		}
	}

	void GUI_PlayerLive(){
		// жизни
		gui_liveWidth = Screen.width * 0.2f;
		// Keeps a fixed 4.375:1 bar shape; at a width of 800 the bar is 182.86 high.
		gui_liveHeight = gui_liveWidth / 4.375f;
		GUI.BeginGroup (new Rect (Screen.width * 0.02f, Screen.height * 0.02f, gui_liveWidth, gui_liveHeight));
		GUI.Box(new Rect(0, 0, gui_liveWidth, gui_liveHeight), "", gs_player_lives_full);
		// The inner group clips the full-width "current" box to lives / start lives of the bar.
		// With 3 of 5 lives, 60% is shown.
		GUI.BeginGroup (new Rect (0, 0, gui_liveWidth/m.start_player_lives*m.player_lives, gui_liveHeight));
		GUI.Box(new Rect(0, 0, gui_liveWidth, gui_liveHeight), "", gs_player_lives_current);
		GUI.EndGroup ();
		GUI.EndGroup ();
	}
	
	public void SetAchievementPoints(int id, float addPoint){
		// Completed ids (stored progress at or above the target) are skipped, so each reward is
		// paid once.
		if (float.Parse (xm.GetAcievementValue (id, "PointsPlayerNeed")) > PlayerPrefs.GetFloat("A_Id=" + id + "Points")) {
			if (float.Parse (xm.GetAcievementValue (id, "PointsPlayerNeed")) - PlayerPrefs.GetFloat ("A_Id=" + id + "Points") > addPoint) {// Если поинтов не хватает
				PlayerPrefs.SetFloat ("A_Id=" + id + "Points", PlayerPrefs.GetFloat ("A_Id=" + id + "Points") + addPoint);// то продолжаем
			} else {// иначе
				AddPlayerGold (float.Parse (xm.GetAcievementValue (id, "Gold")));// Выдаём награду
				// AddPlayerGold only changes the in-memory total, so the reward is written to
				// PlayerPrefs here.
				SaveGold ();
				// Progress is clamped to the target, so a final increment larger than the
				// remainder never overshoots.
				PlayerPrefs.SetFloat ("A_Id=" + id + "Points", float.Parse (xm.GetAcievementValue (id, "PointsPlayerNeed")));// выставляем цифры 
				AchievementId = id;// Устанавливаем А
				// Triggers the slide-in in GUI_GetAchievement for the id that was just set.
				isGetAchive = true;// И проигрываем анимацию
			}
		}
	}
	
	public bool isGetAchievement(int id){
		// Complete when the stored progress reaches the XML target; going past the target is still
		// reported as complete but logged as an error.
		if (float.Parse (xm.GetAcievementValue (id, "PointsPlayerNeed")) <= PlayerPrefs.GetFloat ("A_Id=" + id + "Points")) {
			if(float.Parse (xm.GetAcievementValue (id, "PointsPlayerNeed")) < PlayerPrefs.GetFloat ("A_Id=" + id + "Points")){
				Debug.LogError("PlayerPref more then xml in id = " + id);
			}
			return true;
		} else {
			return false;
		}
	}
	
	public void AddPlayerGold(float Gold){
		playerGold = Gold + playerGold;
	}
	public void SaveGold(){// Сохранение Gold
		PlayerPrefs.SetFloat("Player_Gold", playerGold);
	}
	public void SaveGold(int Gold){// Сохранение Gold намного проще и то, что можно по него изменить а не тратить ресурсы каждый апдейт.
		playerGold = Gold + playerGold;
		// Adds the amount to the stored value rather than writing playerGold, so the field and
		// PlayerPrefs are updated separately.
		PlayerPrefs.SetFloat("Player_Gold", PlayerPrefs.GetFloat("Player_Gold") + Gold);
	}
	public float GetGold(){
		return playerGold;
	}

	private string language;
	private GUIContent achieveInformation;
}
