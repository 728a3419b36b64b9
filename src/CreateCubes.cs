/*
 * Spawns falling shapes at the top of the camera view, raises the game speed as they add up, and
 * lets the player steer only the newest one. Update runs CreateObjects and then Controlls each
 * frame until uWin is true. OnGUI draws the count, the record and an exit button, and handles
 * touches on Android. Every control path acts on the last element of l_Cubes, and the record is
 * kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
public class CreateCubes : MonoBehaviour
{
    GameObject sceneCam;
    public bool uWin;
    public   List<Transform> l_Cubes = new List<Transform>();
    GameObject platform;
    Transform go;
    /// <summary>
    /// Holds the Time.time of the last spawn; because it starts at zero, the first shape appears
    /// once three seconds of game time have passed.
    /// </summary>
    float Timer;
    GameObject cube;
    void Start()
    {
        // Record is read only here, so every spawn whose count exceeds this loaded value rewrites
        // the saved record.
        Record = PlayerPrefs.GetInt("pl_cave_record");
   		}
    /// <summary>
    /// Runs every frame: spawns and steers shapes until the game is won.
    /// </summary>
    void Update()
    {
        if (uWin == false)
        {
            CreateObjects();
            Controlls();
        }
    }

    public Transform pref;
    public Transform pref2;
    public Transform pref3;
    bool isRepeatButton = false;

    void OnGUI()
    {

        GUI.Label(new Rect(10, 30, 100, 20), "Objects: " + countOfObjects);
        GUI.Label(new Rect(10, 50, 100, 20), "Record: " + Record);
        if (GUI.RepeatButton(new Rect(Screen.width*0.9f, Screen.height*0.1f, Screen.width*0.1f, Screen.height*0.1f), "exit"))
        {
            Application.LoadLevel("menu");
        }
        if (uWin)
            GUI.Label(new Rect(100, 40, 100, 20), "U WIN!!!!: ");
        // ControllAndroid is called from OnGUI because its GUI.RepeatButton calls only work inside
        // OnGUI.
        if(Application.platform == RuntimePlatform.Android)
			ControllAndroid();

    }
    public Texture btnTexture;
    public  GUIStyle guiStyle;
    public float deltaCameraPosition = 0.0002f;
    public int countOfObjects;  
	int Record;
    /// <summary>
    /// CreateObjects uses this as Time.timeScale; it grows by 0.05 per spawned object and stops
    /// changing once it reaches 2.
    /// </summary>
    public float changeTime = 1f;
    void CreateObjects()
    {
        // A spawn resets Timer, so the later passes of this loop skip and at most one shape
        // appears per frame.
        for (int i = 0; i < 5; i++)
        {
            if (Time.time - Timer < 3)
                continue;

            // Applies the value computed at the previous spawn: with 10 objects counted,
            // changeTime becomes 1 + 10 * 0.05 = 1.5 for the next one.
            Time.timeScale = changeTime;
            if (changeTime < 2)
                changeTime = 1f + countOfObjects * 0.05f;
        
                countOfObjects += 1;
					if(countOfObjects > Record)
						PlayerPrefs.SetInt("pl_cave_record", countOfObjects);
                // Random.Range with ints excludes the upper bound, so numberOfShape is 1, 2 or 3.
                int numberOfShape = Random.Range(1, 4);
                // A shape starts at a random x between the camera's x and that x plus
                // orthographicSize, on the top edge of the view; shapes 2 and 3 also get a random
                // whole angle from 0 to 360 degrees.
                if (numberOfShape == 1)
                    go = (Transform)Instantiate(pref, new Vector3(Random.Range(Camera.main.transform.position.x, Camera.main.transform.position.x + Camera.main.orthographicSize), Camera.main.transform.position.y + Camera.main.orthographicSize, 5.3f), Quaternion.identity);
                else if (numberOfShape == 2)
                    go = (Transform)Instantiate(pref2, new Vector3(Random.Range(Camera.main.transform.position.x, Camera.main.transform.position.x + Camera.main.orthographicSize), Camera.main.transform.position.y + Camera.main.orthographicSize, 5.3f), Quaternion.Euler(0, 0, Random.Range(0, 361)));
                else if (numberOfShape == 3)
                    go = (Transform)Instantiate(pref3, new Vector3(Random.Range(Camera.main.transform.position.x, Camera.main.transform.position.x + Camera.main.orthographicSize), Camera.main.transform.position.y + Camera.main.orthographicSize, 5.3f), Quaternion.Euler(0, 0, Random.Range(0, 361)));

                l_Cubes.Add(go);
					Timer = Time.time;
            
        }
        
    }

   void Controlls()
    {
        if (l_Cubes.Count > 0)
        {
            // Keys are checked in the order a, d, w, s, so only one acts per frame; with none
            // held, the newest shape drifts down and to the left at (-1, -2).
            if (Input.GetKey("a"))
            {
                l_Cubes[l_Cubes.Count - 1].rigidbody2D.velocity = new Vector2(-8, 0);
            }
            else if (Input.GetKey("d"))
            {
                l_Cubes[l_Cubes.Count - 1].rigidbody2D.velocity = new Vector2(6, 0);
            }
            else if (Input.GetKey("w"))
            {
                l_Cubes[l_Cubes.Count - 1].transform.Rotate(Vector3.forward * Time.deltaTime * 100f);
            }
            else if (Input.GetKey("s"))
            {
                l_Cubes[l_Cubes.Count - 1].transform.Rotate(Vector3.back * Time.deltaTime * 100f);
            }
            else
            {
                l_Cubes[l_Cubes.Count - 1].rigidbody2D.velocity = new Vector2(-1, -2);
            }
        }
    }
    void OnTouch()
    {
        // When touch 0 is on the right half of the screen, the newest shape moves right at 6 units
        // per second; otherwise it moves left.
        if (Input.GetTouch(0).position.x > Screen.width / 2)
        {
            if (isRepeatButton == false)
            {
                l_Cubes[l_Cubes.Count - 1].transform.position = new Vector3(l_Cubes[l_Cubes.Count - 1].transform.position.x + Time.deltaTime * 6, l_Cubes[l_Cubes.Count - 1].transform.position.y, l_Cubes[l_Cubes.Count - 1].transform.position.z);
            }
        }
        else
        {
            if (isRepeatButton == false)
            {
                l_Cubes[l_Cubes.Count - 1].transform.position = new Vector3(l_Cubes[l_Cubes.Count - 1].transform.position.x - Time.deltaTime * 6, l_Cubes[l_Cubes.Count - 1].transform.position.y, l_Cubes[l_Cubes.Count - 1].transform.position.z);
            }
        }
    }
    void ControllAndroid()
    {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("menu");
		}
        int counter = 0;
        //ищем сколько тачей на дисплее
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
            {
                continue;
            }
            else
            {
                counter++;
            }
        }
        // These turn the newest shape; before any shape exists they turn nothing.
        if (GUI.RepeatButton(new Rect(5, Screen.height / 2, 150, 60), "left"))
        {
            isRepeatButton = true;
            if (l_Cubes.Count > 0)
                l_Cubes[l_Cubes.Count - 1].transform.Rotate(Vector3.forward * Time.deltaTime * 100f);
        }
        if (GUI.RepeatButton(new Rect(Screen.width - 110, Screen.height / 2, 150, 60), "rigrt"))
        {
            isRepeatButton = true;
            if (l_Cubes.Count > 0)
                l_Cubes[l_Cubes.Count - 1].transform.Rotate(Vector3.back * Time.deltaTime * 100f);
        }
        // When isRepeatButton is set and only one touch is down, a press here just clears the flag
        // instead of moving the shape; OnTouch itself moves nothing while the flag is set.
        if (GUI.RepeatButton(new Rect(0, 0, Screen.width, Screen.height), string.Empty, guiStyle))
        {
           
            if (isRepeatButton == false || Input.touchCount > 1)
            {
                try
                {
                    // OnTouch indexes the newest shape without checking the list, so the empty
                    // catch drops the exception thrown before any shape exists.
                    OnTouch();
                }
                catch
                {
                }

            }
            else
                isRepeatButton = false;
        }
    }
}
