using UnityEngine;

public class TriggerEnter : MonoBehaviour {
	public int Lives;
	public bool gameOver;
	public float Timer;
	public GameObject cc;
	public CreateCubes youVariable;
	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter2D (Collider2D other)//Trigger method
	{
		// Every object entering is destroyed, but only Player-tagged ones cost a life.
		if(other.collider2D.tag == "Player"){//if cube got to trigger tha do gameOver
			Lives -=1;
			// Checks == 0, so a count that starts at zero or below never ends the game.
			if(Lives == 0)
			{
				gameOver = true;
				Timer = Time.time;
			}
		}
		Destroy(other.gameObject);//destroy cube
	}
	
	void OnGUI () {//PrintMessage
		if(gameOver){
			GUI.Label(new Rect(10,10,100,20), "Game Over");
			// The menu loads 3 seconds after the last life is lost.
			if(Time.time-Timer>3){
				Application.LoadLevel("menu");
			}
		
		}else{
			GUI.Label(new Rect(10,10,100,20), "Lives: "+Lives);
		}
		
	}
}
