using UnityEngine;

/// <summary>
/// Holds no logic; Downdate is not a Unity callback.
/// </summary>
public class PlayerPrefsSave : MonoBehaviour {
    void Start()
    {
    }

    void Downdate()
    {
        
    }
}
