/*
 * Scrolls a sprite sideways by speed each frame and moves it back to the right once it is off the
 * left side.
 */
using UnityEngine;

public class background_move : MonoBehaviour {
	public float speed;
	private SpriteRenderer sr;
	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer>();
		// This places the sprite at camera x plus half the sprite width plus half the view width,
		// shifted by a random -10 to 9.
		transform.position = new Vector3(Camera.main.transform.position.x+sr.bounds.extents.x+Camera.main.orthographicSize*Camera.main.aspect+Random.Range(-10,10),transform.position.y,transform.position.z);
		
		GameObject.Find("background1").transform.position = new Vector3(GameObject.Find("background1").transform.position.x+Random.Range(-7,7),GameObject.Find("background1").transform.position.y,GameObject.Find("background1").transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(transform.position.x+speed*Time.deltaTime,transform.position.y,transform.position.z);
		if((sr.bounds.max).x < -5)
		{
			// With camera x 0, a half width of 10 and a position of -15.1, the new x is 0+10+15.1
			// = 25.1.
			transform.position = new Vector3(Camera.main.transform.position.x+sr.bounds.extents.x-transform.position.x,transform.position.y,transform.position.z);
		}
	}
}
