/*
 * When a collider tagged "Object" enters this trigger, hands this pickup's name to the scene's
 * BonusManager and destroys the pickup.
 */
using UnityEngine;

public class Bonus : MonoBehaviour
{
    private BonusManager bo;
    public string name;

    private void OnTriggerEnter2D(Collider2D player)
    {
        if (player.collider2D.tag == "Object")
        {
            bo = GameObject.Find("BonusManager").GetComponent<BonusManager>();
            bo.DetermiteBonus(name);
            Destroy(gameObject);
        }
    }
}
