/*
 * Runs one round of play. At start it fills in missing stored defaults and works out the life
 * count from the difficulty. Every frame it runs down two timers that start new platform stages on
 * cp and cp2 and new objects on co. The objects that co reports are kept in go_inst, and the
 * keyboard steers the last entry, with A and D swapped while the change-controls flag is set.
 * Other code lowers and raises lives through SetLivesDown and AddLives.
 */
using UnityEngine;
using System.Collections.Generic;

public class Main : MonoBehaviour {
	
	public float timer;
	public float timerBetweenPlatformsStage;
	public float timerBetweenObjectsStage;
	public float laserSpeed;
	
	public CreatePlatforms cp;
	public CreatePlatforms cp2;
	public LaserDestroyObjects ldo;
	public CreateObjects co;
	
	public List<Transform> go_inst;//list of instantiated objects
	
	public int player_lives;
	public int start_player_lives;
	public int difficult;//from 1 to 2
	/// <summary>
	/// Each flag is true when the next frame should build; its countdown sets it back once it
	/// reaches zero.
	/// </summary>
	private bool isCreateRequireToBuldPlatforms = true;
	private bool isCreateRequireToBuldObject = true;
	public float platformSpeedBonus = 1f;
	public int countTakeBonusLive = 0;
	private bool isChangeControll = false;
	public Gui g;
	/// <summary>
	/// Marks when Start ran, so that two extra platform patterns open up 40 seconds later.
	/// </summary>
	private float startTime=0f;
	
	// Use this for initialization
	void Start () {
		startTime = Time.time;
		if(PlayerPrefs.GetString("Settings_language")==string.Empty){
        	PlayerPrefs.SetString("Settings_language","en");
        }
		if(PlayerPrefs.GetInt("maxIndexObject")==0){
        	PlayerPrefs.SetInt("maxIndexObject", 2);
        }
		Time.timeScale=1;

		difficult = PlayerPrefs.GetInt("Settings_difficult");
		// Missing keys read as 0, so the multiplier is raised to at least 1 before any
		// multiplication.
		if(PlayerPrefs.GetInt("addMultipleLives") < 1){
       		PlayerPrefs.SetInt("addMultipleLives", 1);
		}
		// With an Inspector player_lives of 3, a multiplier of 1 and addLives of 2, easy gives 3,
		// normal gives 5 and hard gives 3*5*1+2 = 17.
		if(difficult==1){//easy
			start_player_lives = player_lives = 1 * PlayerPrefs.GetInt("addMultipleLives")+PlayerPrefs.GetInt("addLives");
		}else if(difficult==2){//hard
			difficulLessObjectFall = 9;
			start_player_lives=player_lives*5 * PlayerPrefs.GetInt("addMultipleLives")+PlayerPrefs.GetInt("addLives");
		}else{//normal
			start_player_lives = player_lives * PlayerPrefs.GetInt("addMultipleLives")+PlayerPrefs.GetInt("addLives");
		}
		// The easy branch already sets player_lives; this line makes the other two branches agree
		// with it.
		player_lives = start_player_lives;
	}
	
	/// <summary>
	/// Divides the value passed to co.SetObject, so hard passes 1.5/9 ≈ 0.17 instead of 1.5.
	/// </summary>
	private float difficulLessObjectFall = 1;
	// Update is called once per frame
	void Update () {
		//platforms managing
		CreatePlatformsManager();
		if(PlayerPrefs.GetInt("firstTimePlay")!=0)//object managing
			CreateObjectsManager();
		
		// go_inst is replaced by co's list every frame, before Controls reads its last entry.
		go_inst = co.GetGameObjects();//get created objects(cubes,bombs etc)
		Controls();
	}
	
	public void ClearMemory(){
		go_inst.Clear();
	}
	
	public void FreeMemory()
	{
		for (int i = 0; i < go_inst.Count; i++)
 		{ 
			if(go_inst[i]==null)
			{
				// A destroyed Unity object compares equal to null, so this drops every such entry
				// at once; the loop bound then reads the smaller Count.
				go_inst.RemoveAll(item => item == null);
			}
		}
	}
	
	public void CreatePlatformsManager()
	{
		// Alternates between a build frame and a countdown: once timer reaches zero it is set to
		// 10, and the next frame builds, so stages start about every 10 seconds.
		if(isCreateRequireToBuldPlatforms==true)
        {
	        isCreateRequireToBuldPlatforms=false;
			var countOfStages = 4;
			// Random.Range with ints excludes the upper bound, so this picks 0 to 3, or 0 to 5
			// after 40 seconds.
			if(Time.time-startTime>40f){
				countOfStages = 6;
			}
	        switch(Random.Range(0,countOfStages)){
	        	case 0:
	        			timerBetweenPlatformsStage = 5f;
	        			// Range(-1,1) yields -1 or 0, so this argument is 24 or 25; Range(-3,1)
	        			// yields -3 to 0.
	        			cp.SetStageAndTimer(0,timer,timerBetweenPlatformsStage,25+Random.Range(-1,1),Random.Range(-3,1),3.0f,0.31f);
	       		break;

				case 1:
					timerBetweenPlatformsStage = 2f;
					cp.SetStageAndTimer(1,timer,timerBetweenPlatformsStage,25+Random.Range(-1,1),Random.Range(-3,1),4.0f,0.1f);
				break;
				case 2:
					timerBetweenPlatformsStage = 5f;
					// Cases 2 to 5 set up both cp and cp2, and the field keeps only the second
					// timer value.
					cp.SetStageAndTimer(0,timer,timerBetweenPlatformsStage,25+Random.Range(-1,1),Random.Range(-3,-1),3.0f,0.31f);
		        			timerBetweenPlatformsStage = 7f;
		        			cp2.SetStageAndTimer(2,timer,timerBetweenPlatformsStage,25+Random.Range(-1,1),Random.Range(1,4),2.0f,0.4f);
		   	break;
		   	case 3:
		   			timerBetweenPlatformsStage = 2f;
					cp.SetStageAndTimer(1,timer,timerBetweenPlatformsStage,25+Random.Range(-1,1),Random.Range(-3,-1),4.0f,0.1f);
		        			timerBetweenPlatformsStage = 7f;
		        			cp2.SetStageAndTimer(3,timer,timerBetweenPlatformsStage,25+Random.Range(-1,1),Random.Range(1,4),2.0f,0.6f);
		   	break;
		   	case 4:
		   			timerBetweenPlatformsStage = 4.5f;
					cp.SetStageAndTimer(3,timer,timerBetweenPlatformsStage,25+Random.Range(-1,1),Random.Range(-3,-1),4.0f,0.6f);
		        			timerBetweenPlatformsStage = 6f;
		        			cp2.SetStageAndTimer(5,timer,timerBetweenPlatformsStage,25+Random.Range(-1,1),Random.Range(1,4),2.0f,0f);
		   	break;
		   	case 5:
		   			timerBetweenPlatformsStage = 4f;
					cp.SetStageAndTimer(2,timer,timerBetweenPlatformsStage,25+Random.Range(-1,1),Random.Range(-3,-1),4.0f,0.2f);
		        			timerBetweenPlatformsStage = 6f;
		        			cp2.SetStageAndTimer(4,timer,timerBetweenPlatformsStage,25+Random.Range(-1,1),Random.Range(1,4),2.0f,0.4f);
	    	
		   	break;

	        }
       }else if(timer<=0){//create platforms
			isCreateRequireToBuldPlatforms = true;
            timer=10;//create platform space
       }
       timer-=Time.deltaTime;
	}
	
	public void CreateObjectsManager(){
		if(isCreateRequireToBuldObject==true)
        {
	        FreeMemory();
	        isCreateRequireToBuldObject=false;
			// Random.Range(0,1) with ints only returns 0, so case 0 runs every time.
			int rand = Random.Range(0,1);
			switch(rand)
			{
				case 0:
					// The index runs from minIndexObject up to maxIndexObject minus one, which
					// gives 0 or 1 with the defaults; 10+Random.Range(0,1) is always 10.
					co.SetObject(Random.Range(PlayerPrefs.GetInt("minIndexObject"),PlayerPrefs.GetInt("maxIndexObject")),timerBetweenObjectsStage,1.5f/difficulLessObjectFall,Random.Range(-1,1),10+Random.Range(0,1),30);
				break;
			}
        }else if(timerBetweenObjectsStage<=0){
	        isCreateRequireToBuldObject=true;
            timerBetweenObjectsStage=5;
       }
       timerBetweenObjectsStage-=Time.deltaTime;
	}
	
	public void SetLivesDown(){
		player_lives-=1;
	}
	
	public void AddLives(int lives){
		countTakeBonusLive++;
		// The equality test means only the third pickup makes this call.
		if(countTakeBonusLive==3){
			g.SetAchievementPoints(9, 3);
		}
		player_lives+=lives;
	}
	
	public void SetChangeControll(bool ChangeControll){
		isChangeControll = ChangeControll;
	}
	
	public void Controls(){
		// Only one key acts per frame, checked in the order A, D, W, S, and only on the last
		// entry, which must still exist.
		if(go_inst.Count>0 && go_inst[go_inst.Count-1]!=null){
			if(Input.GetKey("a")){
				Pressing_A();
			}else if(Input.GetKey("d")){
				Pressing_D();
			}else if(Input.GetKey("w")){
				// W and S turn the object about the z axis at 100 degrees per second, in opposite
				// directions.
				go_inst[go_inst.Count-1].transform.Rotate(Vector3.forward*Time.deltaTime*100);
			}else if(Input.GetKey("s")){
				go_inst[go_inst.Count-1].transform.Rotate(Vector3.back*Time.deltaTime*100);
			}else if(go_inst[go_inst.Count-1].rigidbody2D.velocity.x==0){
				go_inst[go_inst.Count-1].rigidbody2D.velocity = new Vector2(-1,-2);
			}
		}
	}
	
	public void Pressing_A()
	{
		if(go_inst.Count>0)
		{
			// Each held frame changes speed only while x is strictly between -10 and 10, so
			// 9.8+0.4 reaches 10.2 and then neither key acts; it relies on Controls' null check.
			if(go_inst[go_inst.Count-1].rigidbody2D.velocity.x<10 && go_inst[go_inst.Count-1].rigidbody2D.velocity.x>-10){
				if(isChangeControll==false){
					go_inst[go_inst.Count-1].rigidbody2D.velocity = new Vector2(go_inst[go_inst.Count-1].rigidbody2D.velocity.x-0.5f, go_inst[go_inst.Count-1].rigidbody2D.velocity.y);
				}else{
					go_inst[go_inst.Count-1].rigidbody2D.velocity = new Vector2(go_inst[go_inst.Count-1].rigidbody2D.velocity.x+0.4f, go_inst[go_inst.Count-1].rigidbody2D.velocity.y);
				}
			}
		}
	}
	
	public void Pressing_D()
	{
		if(go_inst.Count>0)
		{
            
			if(go_inst[go_inst.Count-1].rigidbody2D.velocity.x<10 && go_inst[go_inst.Count-1].rigidbody2D.velocity.x>-10){
				// This mirrors Pressing_A: it normally adds 0.4, and it subtracts 0.5 while the
				// controls are changed.
				if(isChangeControll==false){
					go_inst[go_inst.Count-1].rigidbody2D.velocity = new Vector2(go_inst[go_inst.Count-1].rigidbody2D.velocity.x+0.4f, go_inst[go_inst.Count-1].rigidbody2D.velocity.y);
				}else{
					go_inst[go_inst.Count-1].rigidbody2D.velocity = new Vector2(go_inst[go_inst.Count-1].rigidbody2D.velocity.x-0.5f, go_inst[go_inst.Count-1].rigidbody2D.velocity.y);
				}
			}
			
		}
	}
}
