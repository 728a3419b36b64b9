/*
 * Spawns border pieces ahead of the camera at up to four fixed heights, each moving left at 1 unit
 * per second. A spawn is tried when a border-tagged collider leaves this trigger, at most once per
 * 0.1/speed seconds, and from Update once a randomly rolled wait has passed.
 */
using UnityEngine;

public class CreateBorders : MonoBehaviour
{
	public int speed = 1;

	private float create_position_x;
	private float create_position_y;
	public Transform border_pref;
	public Transform go;

	private float timer;

	private GameObject objToSpawn;

	void Start ()
    {
        // The spawn column sits 12 units right of the main camera and is set only once, at start.
        create_position_x = Camera.main.transform.position.x + 12;
        setrandom_y ();
		timer = Time.time;
	}
	
	void OnTriggerExit2D (Collider2D collision)
    {
		if ((collision.gameObject.tag == "border") && (Time.time - timer > (0.1/speed))) 
        {
			createBorders();
		}
	}

	void createBorders ()
	{
		// Four independent rolls from 1 to 9. Each row spawns only on a 1, so one call makes
		// anywhere from zero to four pieces.
		int rand = Random.Range(1, 10);
		int rand1 = Random.Range(1, 10);
		int rand2 = Random.Range(1, 10);
		int rand3 = Random.Range(1, 10);

		// timer resets only when a piece spawns. A call that spawns nothing leaves the elapsed
		// time unchanged, so Update keeps retrying on later frames.
		if (rand == 1) 
        {
				go = (Transform)Instantiate (border_pref, new Vector3 (create_position_x + 0.001f , 4.452926f, 33f), Quaternion.identity);
				go.rigidbody2D.velocity = new Vector2(-1f,0);
				timer = Time.time;
		}
		
		if (rand1 == 1) 
        {
				go = (Transform)Instantiate (border_pref, new Vector3 (create_position_x + 0.0015f , 5.455934f, 33f), Quaternion.identity);
				go.rigidbody2D.velocity = new Vector2(-1f,0);
				timer = Time.time;
		}
		
		if (rand2 == 1) 
        {
				go = (Transform)Instantiate (border_pref, new Vector3 (create_position_x, 6.454835f, 33f), Quaternion.identity);
				go.rigidbody2D.velocity = new Vector2(-1f,0);
				timer = Time.time;
		}
		
		if (rand3 == 1) 
        {
				go = (Transform)Instantiate (border_pref, new Vector3 (create_position_x - 0.001f,7.454006f, 33f), Quaternion.identity);
				go.rigidbody2D.velocity = new Vector2(-1f,0);
				timer = Time.time;
		}

        setrandom_y();
	}
	
	void setrandom_y ()
    {
		int rand = Random.Range 	(1, 5);
		if (rand == 1)
        {
		}
		else if (rand == 2)
        {
		}
		else if (rand == 3)
        {
		}
		else if (rand == 4)
        {
		}
	}
	
	void Update()
	{
		// The threshold is re-rolled each frame, as an integer from 1 to 49 seconds.
		if (Time.time - timer > Random.Range(1,50))
		{
            // Uses the same routine as the trigger path, so both kinds of spawn share the timer
            // and the spawn column.
            createBorders();
		}		
	}
}
