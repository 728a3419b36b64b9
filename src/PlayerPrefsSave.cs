using UnityEngine;

/// <summary>
/// Holds no logic.
/// </summary>
public class PlayerPrefsSave : MonoBehaviour {
    void Start()
    {
    }

    void Update()
    {
        
    }
}
