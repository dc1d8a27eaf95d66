using UnityEngine;

using Gamelogic;

/// <summary>
/// Tracks the level being played and locks the levels not yet unlocked.
/// </summary>
public class LevelSelectionManager : Singleton<LevelSelectionManager>
{
    public int IndexOfCurrentLevel = 0;

    //One lock per level, in level order
    public GameObject[] LevelLocks = new GameObject[0];

    public void CheckLockedLevels(){
        for(int i = 0; i < LevelLocks.Length; i++){
            LevelLocks[i].SetActive(i > Singleton<SaveManager>.Instance.UnlockedLevels);
        }
    }

    //Refreshes the unlocked levels from the saved stats
    public void GetCurrentStack(){
        Singleton<SaveManager>.Instance.UnlockedLevels = GLPlayerPrefs.GetInt("Stats","UnlockedLevels");
        CheckLockedLevels();
    }
}
