using UnityEngine;
using System.Collections.Generic;

/*
 * Instantiate every <timerBetweenObjects> seconds one of the columns in list_pref on screen in position platform_position_x, platform_position_y
 * speed doesn't regulate anything without rigidbody2D component
 * CreateObjects.SetObject(): define here numberOfObject from 0 (Column 0) to 3 (column 3) and how columns will be moved in platform_position_x, platform_position_y.
 * timerCommon define a time for which you will spawn columns
 * tsets object list in accordance with particular level
 */
public class CreateObjects : MonoBehaviour
{

    int numberOfObject; //defines which of column will be spawned
    float timerCommon; //сommon time of spawning
    float platform_position_x; //start position by X road
    float platform_position_y; //start position by Y road
    float speed; //speed moving columns aftel instantiating
    float timerBetweenObjectMemory; //time of timerBetweenObjects that define how often columns will be instantiated
    float timerBetweenObjects; //define how often columns will be instantiated
    
    public List<Transform> list_pref; //columns list
    public List <Transform> l_go_inst; //list of instntiating columns
    public List<Material> list_matArr; //list of materilas that use for draw columns
    public GameObject partSyst; //particle Syst
    float bonusScale;


    void Start()
    {
        bonusScale = 1f;
    }

    /// <summary>
    /// Spawning stops when timerCommon runs out; the gap countdown keeps its last value until
    /// SetObject is called again.
    /// </summary>
    void Update()
    {
        if (timerCommon > 0)
        {
            if (timerBetweenObjects > 0)
            {
                timerBetweenObjects = timerBetweenObjects - Time.deltaTime;
            }
            else
            {

                timerBetweenObjects = timerBetweenObjectMemory; //Instantiate columns every timerBetweenObjects
                createObjects();
            }
        }

        timerCommon = timerCommon - Time.deltaTime;
    }

    //define speed of work of this script in spawning objects
    public void SetObject(int numberOfObject, float timerCommon, float timerBetweenObjects, float platform_position_x, float platform_position_y, float speed)
    {
        this.numberOfObject = numberOfObject;
        this.timerCommon = timerCommon;
        this.timerBetweenObjectMemory = timerBetweenObjects;
        this.timerBetweenObjects = timerBetweenObjects;
        this.platform_position_x = platform_position_x;
        this.platform_position_y = platform_position_y;
        this.speed = speed;
    }

    //spawn columns
    void createObjects()
    {
        // Random.Range with ints excludes 3, so the x offset is -3 to 2.
        l_go_inst.Add((Transform)Instantiate(list_pref[numberOfObject], new Vector3(platform_position_x + Random.Range(-3, 3), platform_position_y, 33), Quaternion.identity)); //instantiate column
        // Each column gets its own empty parent, which is then placed under this spawner.
        GameObject _parrent = new GameObject();
        _parrent.name = "Object"; //parrent game obj for objlist
        l_go_inst[l_go_inst.Count - 1].transform.parent = _parrent.transform;

        // Scale comes from the prefab times the bonus, so repeated bonuses do not compound.
        l_go_inst[l_go_inst.Count - 1].localScale = list_pref[numberOfObject].localScale * bonusScale;

        _parrent.transform.parent = transform;
        l_go_inst[l_go_inst.Count - 1].tag = "Object";
        //defining angle of rotation of the column
        l_go_inst[l_go_inst.Count - 1].transform.rotation = Quaternion.Slerp(l_go_inst[l_go_inst.Count - 1].transform.rotation, Quaternion.Euler(l_go_inst[l_go_inst.Count - 1].transform.rotation.x, l_go_inst[l_go_inst.Count - 1].transform.rotation.y, Random.Range(0, 361)), Time.deltaTime * Random.Range(0, 361));
        // Particles are added only when psMax is above zero; psMax is excluded, so materials come
        // from psMin to psMax minus one.
        if (PlayerPrefs.GetInt("psMax") > 0)
        {
            GameObject go_part_syst = ((GameObject)Instantiate(partSyst, new Vector3(l_go_inst[l_go_inst.Count - 1].transform.position.x, l_go_inst[l_go_inst.Count - 1].transform.position.y, 33), Quaternion.identity));
            go_part_syst.transform.parent = l_go_inst[l_go_inst.Count - 1].transform;
            go_part_syst.renderer.material = list_matArr[Random.Range(PlayerPrefs.GetInt("psMin"), PlayerPrefs.GetInt("psMax"))]; //defining material for particle system
        }
    }
    public List<Transform> GetGameObjects()
    {
        return l_go_inst;
    }
    public void SetScaleBonus(float scale)
    {
        bonusScale = scale;
    }
}
