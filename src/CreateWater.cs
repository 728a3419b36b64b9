/*
 * When an object tagged water leaves this trigger, spawns a new water piece at a fixed position
 * moving left at one unit per second.
 */
using UnityEngine;

public class CreateWater : MonoBehaviour {
    public Transform water_pref;
    public Transform go;
    GameObject objToSpawn;
    public int speed = 1;

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "water")
        {
            go = (Transform)Instantiate(water_pref, new Vector3(30.22f, 2.474675f, 32), Quaternion.identity);
            go.rigidbody2D.velocity = new Vector2(-1f, 0);
        }
    
    }
   
}
