/*
 * Applies the effects of collected pickups. DetermiteBonus counts each pickup, pays gold and
 * dispatches by name to a Pick method, which changes object scale, platform speed, control mode or
 * lives through other scene components. Each timed effect has a flag and a countdown. Update
 * decrements the countdowns that are active, and on the first frame a countdown is at or below
 * zero it restores the neutral value (scale or speed 1, normal controls) and clears the flag. The
 * arrow picks do nothing until Start has cached co.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusManager : MonoBehaviour
{
    /// <summary>
    /// Found in Start on the object named CreateObjects; PickArrowUp and PickArrowDown skip their
    /// work while it is null.
    /// </summary>
    private CreateObjects co;
	public float sclaleObjectUp;
    public float sclaleObjectDown;
    public float speedBonusUp;
    public float speedBonusDown;
    public float changeControll;
    /// <summary>
    /// Base duration in seconds. Scale effects last this long, while speed and control effects last
    /// three times as long; for example, time = 5 gives 5 s and 15 s.
    /// </summary>
    public float time;
    public int addLive;

    private int countBonus = 0;
    private int countLiveBonus = 0;

    /// <summary>
    /// Countdowns in seconds, each paired with the flag of the same effect below; Update only runs
    /// one while its flag is true.
    /// </summary>
    private float timerScaleUp = 0;
    private float timerScaleDown = 0;
    private float timerPickSpeedPlatformUp = 0;
    private float timerPickSpeedPlatformDown = 0;
    private float timerChangeControll = 0;
    private List<Transform> list_pref;

    private bool isScaleUp = false;
    private bool isScaleDown = false;
    private bool isPickSpeedPlatformUp = false;
    private bool isPickSpeedPlatformDown = false;
    private bool isChangeControll = false;

	void Start () 
    {
        co = GameObject.Find("CreateObjects").GetComponent<CreateObjects>();
	}

    private void Update()
    {
        if (isScaleUp)
        {
            if (timerScaleUp > 0)
            {
                timerScaleUp -= Time.deltaTime;
            }
            else
            {
                // Scale up and scale down share SetScaleBonus; picking one clears the other's
                // flag, so only the latest pickup resets the scale.
                co.SetScaleBonus(1);
                isScaleUp = false;
            }
        }

        if (isScaleDown)
        {
            if (timerScaleDown > 0)
            {
                timerScaleDown -= Time.deltaTime;
            }
            else
            {
                co.SetScaleBonus(1);
                isScaleDown = false;
            }
        }

        if (isPickSpeedPlatformUp)
        {
            if (timerPickSpeedPlatformUp > 0)
            {
                timerPickSpeedPlatformUp -= Time.deltaTime;
            }
            else
            {
                isPickSpeedPlatformUp = false;
                // Both platform spawners, found by name, are reset together so the one-column and
                // two-column platforms return to the same speed.
                GameObject.Find("CreatePLatforms").GetComponent<CreatePlatforms>().SetSpeedBonus(1);
                GameObject.Find("CreatePLatformsIn2Column").GetComponent<CreatePlatforms>().SetSpeedBonus(1);
            }
        }

        if (isPickSpeedPlatformDown)
        {
            if (timerPickSpeedPlatformDown > 0)
            {
                timerPickSpeedPlatformDown -= Time.deltaTime;
            }
            else
            {
                isPickSpeedPlatformDown = false;
                GameObject.Find("CreatePLatforms").GetComponent<CreatePlatforms>().SetSpeedBonus(1);
                GameObject.Find("CreatePLatformsIn2Column").GetComponent<CreatePlatforms>().SetSpeedBonus(1);
            }
        }

        if (isChangeControll)
        {
            if (timerChangeControll > 0)
            {
                timerChangeControll -= Time.deltaTime;
            }
            else
            {
                isChangeControll = false;
                // Ends reversed controls through the Main component on the object named Main
                // Camera.
                GameObject.Find("Main Camera").GetComponent<Main>().SetChangeControll(false);
            }
        }
    }

	public void DetermiteBonus (string name)
    {
        // Counts every call, unknown names included. The achievement is reported only on exactly
        // the 40th pickup.
        countBonus ++;
        if (countBonus == 40)
            GameObject.Find("Main Camera").GetComponent<Gui>().SetAchievementPoints(10, 40);

        // Paid before the switch, so every pickup earns 15 gold, even one that reaches the default
        // branch.
        GameObject.Find("Main Camera").GetComponent<Gui>().SaveGold(15);

		switch (name)
        {
			case "ArrowUp":
				PickArrowUp ();
				break;
			case "ArrowDown":
				PickArrowDown ();
				break;
			case "SpeedPlatformUp":
				// A repeated speed-up while one is active only restarts its countdown at time*3;
				// SetSpeedBonus is not called again.
				if (isPickSpeedPlatformUp == false)
                {
					PickSpeedPlatformUp();
                }
				else
					timerPickSpeedPlatformUp = time*3;
				break;
			case "SpeedPlatformDown":
				if (isPickSpeedPlatformDown == false)
                {
					PickSpeedPlatformDown ();
                }
				else
					timerPickSpeedPlatformDown = time*3;
				break;
			case "ChangeControll":
                PickChangeControll();
				break;
            case "Heart":
                countLiveBonus++;
                // Because the test is >=, every heart from the third one on reports the
                // achievement again.
                if (countLiveBonus >= 3)
                    GameObject.Find("Main Camera").GetComponent<Gui>().SetAchievementPoints(9, 5);

                // When Settings_difficult is 1, hearts give no life, but case 5 of
                // PickQuestionMark still calls PickAddLive directly.
                if (PlayerPrefs.GetInt("Settings_difficult") != 1)
                    PickAddLive();
                break;
            case "QuestionMark":
                PickQuestionMark();
                break;
			default:
                Debug.LogError("Can't determine name bonus: " + name);
				break;
		}
	}

    public void PickQuestionMark()
    {
        // Rolls an integer from 0 to one less than the count of the spawner's list_bonus. Rolls 0
        // to 5 map to the six effects, and any higher roll recurses to roll again.
        int rand = Random.Range(0, GameObject.Find("CreatePLatforms").GetComponent<CreatePlatforms>().list_bonus.Count);
        switch (rand)
        {
            case 0:
                PickArrowUp();
                break;
            case 1:
                PickArrowDown();
                break;
            case 2:
                PickSpeedPlatformUp();
                break;
            case 3:
                PickSpeedPlatformDown();
                break;
            case 4:
                PickChangeControll();
                break;
            case 5:
                PickAddLive();
                break;
            default:
                PickQuestionMark();
                break;
        }
    }

    public void PickAddLive()
    {
        // Adds addLive lives through the Main component on Main Camera.
        GameObject.Find("Main Camera").GetComponent<Main>().AddLives(addLive);
    }

	public void PickSpeedPlatformUp ()
    {
		// Clearing the slow-down flag keeps its countdown from later resetting the speed set here;
		// the slow-down timer itself is left unchanged.
		isPickSpeedPlatformDown = false;
		GameObject.Find("CreatePLatforms").GetComponent<CreatePlatforms>().SetSpeedBonus(speedBonusUp);
        GameObject.Find("CreatePLatformsIn2Column").GetComponent<CreatePlatforms>().SetSpeedBonus(speedBonusUp);
		isPickSpeedPlatformUp = true;
		timerPickSpeedPlatformUp = time*3;
	}

    public void PickChangeControll()
    {
        GameObject.Find("Main Camera").GetComponent<Main>().SetChangeControll(true);
        isChangeControll = true;
        timerChangeControll = time*3;
    }

	public void PickSpeedPlatformDown ()
    {
		GameObject.Find("CreatePLatforms").GetComponent<CreatePlatforms>().SetSpeedBonus(speedBonusDown);
        GameObject.Find("CreatePLatformsIn2Column").GetComponent<CreatePlatforms>().SetSpeedBonus(speedBonusDown);
		// Cancels a running speed-up in the same way, and also zeroes its timer.
		isPickSpeedPlatformUp = false;
		timerPickSpeedPlatformUp = 0;
		isPickSpeedPlatformDown = true;
		timerPickSpeedPlatformDown = time*3;
	}
	
	public void PickArrowUp ()
	{
		if (co != null)
        {
			list_pref = co.GetGameObjects ();
			isScaleDown = false;
			isScaleUp = true;
			timerScaleUp = time;
			co.SetScaleBonus (sclaleObjectUp);
		}
	}
	
	public void PickArrowDown ()
	{
		if (co != null)
        {
			list_pref = co.GetGameObjects ();
			isScaleUp = false;
			isScaleDown = true;
			timerScaleDown = time;
			co.SetScaleBonus (sclaleObjectDown);
		}
	}
}
