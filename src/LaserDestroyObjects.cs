/*
 * Moves a laser sideways at laserSpeed; any "Object"-tagged collider it touches costs Main a life
 * and is destroyed.
 */
using UnityEngine;

public class LaserDestroyObjects : MonoBehaviour {
	public float laserSpeed;
	public Main m;

	void Start () {
		rigidbody2D.velocity = new Vector2(laserSpeed, rigidbody2D.velocity.y);
	}

	void OnTriggerEnter2D(Collider2D player) {
		if (player.collider2D.tag == "Object") {
			m.SetLivesDown();
			Destroy(player.gameObject);
		} else {
			Debug.Log("What is it?");
		}
	}
}
