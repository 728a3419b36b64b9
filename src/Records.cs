/*
 * Keeps a five-entry score table in PlayerPrefs, from records_1 (best) down to records_5.
 */
using UnityEngine;

public class Records : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void SetRecords(int value){
		if(value>PlayerPrefs.GetInt("records_5")){
			PlayerPrefs.SetInt("records_5",value);
			// The new score replaces records_5, and the swaps then move it up, so 50 entered into
			// 90,70,40,30,20 gives 90,70,50,40,30.
			for(int i=1;i<5;i++){
				for(int j=i+1;j<6;j++){
					if(PlayerPrefs.GetInt("records_"+i)<PlayerPrefs.GetInt("records_"+j)){
						int k = PlayerPrefs.GetInt("records_"+i);
						PlayerPrefs.SetInt("records_"+i,PlayerPrefs.GetInt("records_"+j));
						PlayerPrefs.SetInt("records_"+j,k);
					}
				}
			}
		}
	}
}
