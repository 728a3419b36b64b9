/*
 * Moves a collider tagged Laser that enters this trigger to the camera's x, keeping its y and z,
 * and destroys the object of any other collider.
 */
using UnityEngine;
//Teleport laser
public class DestroyAllLeft : MonoBehaviour
{
    public Transform laser;
    void OnTriggerEnter2D(Collider2D game_object)
    {
        if (game_object.tag == "Laser")
        {
   
            game_object.transform.position = new Vector3(Camera.main.transform.position.x, game_object.transform.position.y, game_object.transform.position.z);
			Debug.Log("Camera.main.pixelWidth + " + Camera.main.aspect);
        }
        
        else if (game_object.gameObject != null)
        {
            Destroy(game_object.gameObject);
        }
    }
}
