using UnityEngine;

public class Rigitbody_velocity : MonoBehaviour {

    public float platform_speed = 5f;
	// Use this for initialization
	void Start () {
        // Velocity is set once at start, so changing platform_speed later has no effect on this
        // object.
        rigidbody2D.velocity = new Vector2(-platform_speed, 0);
	}
	
	// Update is called once per frame
	void Update () {
	}

    void FixedUpdate()
    {
    }
}
