/*
 * Turns the AudioSource on the object named Main Camera on when the stored Settings_Music value is
 * positive, and otherwise off, and lets callers switch it later.
 */
using UnityEngine;

public class DisableSoundAndMusic : MonoBehaviour {
	private AudioSource audioSource;
	void Start () {
		audioSource = GameObject.Find("Main Camera").GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("Settings_Music")>0){
			audioSource.enabled = true;
		}else{
			audioSource.enabled = false;
		}
	}
	
	public void SetMusic(bool musicEnable){
		audioSource = GameObject.Find("Main Camera").GetComponent<AudioSource>();
		audioSource.enabled = musicEnable;
	}
}
