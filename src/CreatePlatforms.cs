using UnityEngine;
using System.Collections.Generic;

/*
 * Instantiate every <timerBetweenObjects> seconds one of the platforms in list_pref on screen in position platform_position_x, platform_position_y
 * speed doesn't regulate anything without rigidbody2D component
 * CreatePlatforms.SetObject(): define here numberOfObject from 0 (Platform 0) to sum(0,N) (Platform N) and how platforms will be moved in platform_position_x, platform_position_y.
 * timerCommon define a time for which you will spawn platforms
 * chanseBonus define chance of spawning bonuses atop platforms
 * tsets object list in accordance with particular level
 */
public class CreatePlatforms : MonoBehaviour
{
    float platform_position_x; //start position by X road
    float platform_position_y; //start position by Y road
    int numberOfPlatform; //defines which of platform will be spawned
    float timerCommon; //сommon time of spawning
    float timerBetweenPlatforms; //time before creating subsequent platform
    float timerBetweenPlatformsMemory; //it help us to remember initial timerBetweenPlatforms
    float speed; //speed moving platforms
    float chanseBonus; //chance to appear
    float bonus;

    Transform go_inst;
    Transform go_bonus; //instantiatable platform and bonus

    public  List<Transform> list_pref; //platform list
    public  List<Transform> list_bonus; //bonuses list
    List<Transform> list_platformsCurrent; //list with all platforms that are visible on game scene at the moment


    /// <summary>
    /// bonus is 1 until SetSpeedBonus changes it.
    /// </summary>
    void Start()
    {
        bonus = 1;
        list_platformsCurrent =new  List<Transform> ();
    }

    void Update()
    {
        if (timerCommon > 0)
        {
            // No interval is stored in the timer by SetStageAndTimer, so the first platform
            // appears on the next frame while time remains.
            if (timerBetweenPlatforms <= 0)
            {
                timerBetweenPlatforms = timerBetweenPlatformsMemory; //Instantiate platforms every timerBetweenPlatforms

                createPlatforms();
            }
        }
        // The countdown runs even after timerCommon ends, and bonus scales it: a bonus of 2 halves
        // the gap between platforms.
        timerBetweenPlatforms = timerBetweenPlatforms - Time.deltaTime * bonus;
        timerCommon -= Time.deltaTime;
    }
    //define speed of work of this script in spawning objects
    public void SetStageAndTimer(int numberOfPlatform, float timerCommon, float timerBetweenPlatforms, float platform_position_x, float platform_position_y, float speed, float chanseBonus)
    {
        this.numberOfPlatform = numberOfPlatform;
        this.timerCommon = timerCommon;
        this.timerBetweenPlatformsMemory = timerBetweenPlatforms;
        this.platform_position_x = platform_position_x;
        this.platform_position_y = platform_position_y;
        this.speed = speed;
        this.chanseBonus = chanseBonus; 
    }
    //define speed of game
    public void SetSpeedBonus(float bonus)
    {
        this.bonus = bonus;
        //changing speed of platforms that are visible on game scene at the moment
        foreach (Transform t in list_platformsCurrent)
        {
            // Destroyed platforms stay in the list as null until the next spawn, so they are skipped.
            if (t == null)
                continue;
            t.rigidbody2D.velocity = new Vector2(-speed * bonus, 0);
        }
    }
    //instantiate platforms with bonuses
    void createPlatforms()
    {
        //Instantiate platform in platform_position_x, platform_position_y
        go_inst = ((Transform)Instantiate(list_pref[numberOfPlatform], new Vector3(platform_position_x, platform_position_y, 33), Quaternion.identity)); 
        go_inst.transform.parent = transform;
        go_inst.rigidbody2D.velocity = new Vector2(-speed * bonus, 0); //moving platform

        // chanseBonus works as a probability: 0 never spawns a bonus, 1 always does.
        if (list_bonus.Count != 0 && Random.Range(0f, 1f) < chanseBonus) //if random value < chanseBonus bonuse would be spawned atop platform
        {
            go_bonus = ((Transform)Instantiate( list_bonus[Random.Range(0, list_bonus.Count)],new Vector3(go_inst.transform.position.x, platform_position_y + go_inst.collider2D.bounds.size.y, 33),Quaternion.identity));
            // The bonus is lifted by its own height and moved sideways within half the platform
            // width on each side.
            go_bonus.transform.position = new Vector3(go_bonus.transform.position.x + Random.Range(-go_inst.collider2D.bounds.extents.x, go_inst.collider2D.bounds.extents.x), go_bonus.transform.position.y + (go_bonus.collider2D.bounds.size.y), go_bonus.transform.position.z);

            // Parented to the platform so it moves with it.
            go_bonus.transform.parent = go_inst.transform;          
        }
        list_platformsCurrent.Add(go_inst);//add platform to list of current platforms
        FreeMemory();        
    }
    //After bonus destroing by some DestroyAllLeft.cs script, reference on destroyed object goes lost. Deleting this objects from the list of bonuses list_bonus
    public void FreeMemory()//delete destroyed bonuses from game object list
    {
        // RemoveAll clears every null at once, and the loop bound is re-read after each removal.
        for (int i = 0; i < list_bonus.Count; i++)
            if (list_bonus[i] == null)
                list_bonus.RemoveAll(item => item == null);
        list_platformsCurrent.RemoveAll(item => item == null);
    }
}
