/*
 * Shows a smoothed frame time and frame rate in the top-left corner, but only while the stored
 * Settings_FPS value is 1.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
	float deltaTime = 0.0f;
	
	void Update () {
		// Moves the average a tenth of the way toward each frame's time, so 0.02 followed by a
		// 0.03 frame gives 0.021.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}
	
	void OnGUI () {
		if(PlayerPrefs.GetInt("Settings_FPS")==1){
			int w = Screen.width, h = Screen.height;
			GUIStyle style = new GUIStyle();
			
			Rect rect = new Rect(0, 0, w, h * 2 / 100);
			style.alignment = TextAnchor.UpperLeft;
			style.fontSize = h * 2 / 100;
			style.normal.textColor = new Color (0.0f, 0.5f, 0.0f, 1.0f);
			float msec = deltaTime * 1000.0f;
			float fps = 1.0f / deltaTime;
			string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
			GUI.Label(rect, text, style);
		}
	}
}
