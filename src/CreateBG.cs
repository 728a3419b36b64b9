/*
 * Spawns a column of background tiles each time a background-tagged collider leaves this trigger,
 * at most once per 0.1/speed seconds.
 */
using UnityEngine;

public class CreateBG : MonoBehaviour
{
	public int speed = 1;

	private float create_position_x;
	private float create_position_y;
	public Transform bg_pref;
	public Transform go;
    public Transform tourch_pref;

	private float timer;

	void OnTriggerExit2D (Collider2D collision)
    {
		if ((collision.gameObject.tag == "background") && (Time.time - timer > (0.1/speed))) 
        {

			// Spawns twelve tiles, i from -2 to 9, stacked 0.9922 units apart and moving left at 1
			// unit per second.
			for (int i = -2; i < 10; i++) 
            {
				go = (Transform)Instantiate (bg_pref, new Vector3 (29.25893f + 0.0001f * i, 5.452251f + i * 0.9922f, 42f), Quaternion.identity);
				go.rigidbody2D.velocity = new Vector2 (-1f, 0);
				timer = Time.time;

                   // Gives a 1-in-15 chance of a torch on the tile at i == 4.
                   if (i == 4 && Random.Range(1, 16) == 5)
                    {
                        go = (Transform)Instantiate(tourch_pref, new Vector3(29.25893f + 0.0001f * i, 5.452251f + i * 0.9922f, 42f), Quaternion.identity);
                    }
			}
		}
	}
}
