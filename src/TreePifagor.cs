using UnityEngine;

/// <summary>
/// Builds a branching chain of prefab pairs mirrored at ±rotation, countIteration copies deep.
/// </summary>
public class TreePifagor : MonoBehaviour {
	
	public Transform tr;
    private Transform tr2;
    public int countIteration;
	public float angle;
	public float scale;
	// Use this for initialization
	void Start () {
		// Both branches start from the same prefab; each level then clones the previous clones.
		tr2=tr;
		createTree(0,0,0.0f,1);
	}

    void createTree(float x,float y,float rotation,float sc){
        if(countIteration>0){
            countIteration-=1;
            // Each call replaces tr and tr2 with the new instances, so the next level copies
            // these; Instantiate gives each copy no turn, so Rotate sets the level's whole angle.
            tr = (Transform)Instantiate(tr,new Vector3(x,y,0),Quaternion.identity);
            tr2 = (Transform)Instantiate(tr2,new Vector3(x,y,0),Quaternion.identity);
            tr.transform.Rotate(0,0,rotation);
            tr2.transform.Rotate(0,0,-rotation);
            // Advances from (x,y) by two half-heights along rotation and angle+rotation; sc
            // shrinks by scale per level, e.g. 0.5 then 0.25.
            createTree(x+tr2.collider2D.bounds.extents.y * Mathf.Sin(rotation*Mathf.Deg2Rad)*sc*scale+tr2.collider2D.bounds.extents.y * Mathf.Sin((angle+rotation)*Mathf.Deg2Rad)*sc*scale,
            		   y+tr2.collider2D.bounds.extents.y * Mathf.Cos(rotation*Mathf.Deg2Rad)*sc*scale+tr2.collider2D.bounds.extents.y * Mathf.Cos((angle+rotation)*Mathf.Deg2Rad)*sc*scale,angle+rotation,scale*sc);
        }
    }
    
	// Update is called once per frame
	void Update () {
		
	}
}
