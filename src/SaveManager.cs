/*
 * Reads the player's stats from the "Stats" group in Awake and writes all seven back together in
 * SaveStats. AddPass is the only change made here that also shows itself and saves itself. Fields
 * that other code changes stay in memory until something calls SaveStats.
 */
using UnityEngine;

using Gamelogic;

/// <summary>
/// Keeps the player's stats and saves them under "Stats".
/// A fresh install has 0 unlocked levels and 3 bypasses.
/// </summary>
public class SaveManager : Singleton<SaveManager>
{
    public TextMesh StartText = null;
    public TextMesh BypassText = null;

    public int UnlockedLevels = 0;
    public int Bypasses = 3;
    public int NumberOfRebounds = 0;
    public int NumberOfDeaths = 0;
    public int NumberOfTaps = 0;

    //In seconds
    public float TimePlayed = 0f;
    public float InternalTimePlayed = 0f;

    void Awake(){
        UnlockedLevels = GLPlayerPrefs.GetInt("Stats","UnlockedLevels");
        // The 3 here decides how many bypasses a fresh install starts with, because Awake
        // overwrites every field's initializer.
        Bypasses = GLPlayerPrefs.GetInt("Stats","Bypasses",3);
        NumberOfRebounds = GLPlayerPrefs.GetInt("Stats","NumberOfRebounds");
        NumberOfDeaths = GLPlayerPrefs.GetInt("Stats","NumberOfDeaths");
        NumberOfTaps = GLPlayerPrefs.GetInt("Stats","NumberOfTaps");
        TimePlayed = GLPlayerPrefs.GetFloat("Stats","TimePlayed");
        InternalTimePlayed = GLPlayerPrefs.GetFloat("Stats","InternalTimePlayed");
    }

    public void SaveStats(){
        GLPlayerPrefs.SetInt("Stats","UnlockedLevels",UnlockedLevels);
        GLPlayerPrefs.SetInt("Stats","Bypasses",Bypasses);
        GLPlayerPrefs.SetInt("Stats","NumberOfRebounds",NumberOfRebounds);
        GLPlayerPrefs.SetInt("Stats","NumberOfDeaths",NumberOfDeaths);
        GLPlayerPrefs.SetInt("Stats","NumberOfTaps",NumberOfTaps);
        GLPlayerPrefs.SetFloat("Stats","TimePlayed",TimePlayed);
        GLPlayerPrefs.SetFloat("Stats","InternalTimePlayed",InternalTimePlayed);
    }

    //Gives one more bypass
    public void AddPass(){
        Bypasses += 1;
        // Shows 4 bypasses as "x4". BypassText must be set, or this line throws before SaveStats
        // runs.
        BypassText.text = "x" + Bypasses;
        SaveStats();
    }
}
