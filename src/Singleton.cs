using UnityEngine;

/// <summary>
/// Gives the scene's one T, found on first use and kept.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance = null;

    public static T Instance{
        get{
            if(_instance == null){
                _instance = FindObjectOfType<T>();
            }
            return _instance;
        }
    }
}
