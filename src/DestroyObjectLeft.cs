using UnityEngine;

public class DestroyObjectLeft : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D game_object)
    {
        // Only objects tagged "Object", as CreateObjects sets on columns, are destroyed.
        if (game_object.gameObject != null && game_object.collider2D.tag == "Object") //and its instantiated column
        {
            Destroy(game_object.gameObject); //destroy that column
        }
    }
}
