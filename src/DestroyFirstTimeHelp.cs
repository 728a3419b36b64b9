/*
 * At start, if firstTimePlay is 0, which is also the result when the key is unset, hides the help
 * object for the other language; otherwise hides both.
 */
using UnityEngine;

public class DestroyFirstTimeHelp: MonoBehaviour 
{
		
    string language;
    public GUIStyle gs_transperant;
    void Start()
	{
        
        if(PlayerPrefs.GetInt("firstTimePlay") == 0)
        {
            // GameObject.Find returns null for a missing object, so the empty catch drops the
            // resulting exception.
            try
            {
                language = PlayerPrefs.GetString("Settings_language");
            
                if(language == "ru")
                {
                    GameObject.Find("Help_en").SetActive(false);
                }
                if (language == "en")
                {
                    GameObject.Find("Help_ru").SetActive(false);
                }
            }
            catch{}
        }
       
        else
        {
            GameObject.Find("Help_en").SetActive(false);
            GameObject.Find("Help_ru").SetActive(false);

        }
    }
}
