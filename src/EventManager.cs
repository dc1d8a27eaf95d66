/*
 * Keeps per-level bookkeeping: a level timer, a retry count, and two flags stored through
 * GLPlayerPrefs, one for whether a pass was used and one for whether the player wants Google Play
 * Games sign-in. Start restores those flags, signs in if the player opted in and starts Unity
 * Analytics when enabled. A level calls StartLevel, then IncrementNumberOfTry on each retry, and
 * then SendInfos or SendRageQuit. Those stop the timer, send the numbers to GameAnalytics or Unity
 * Analytics and, through ChangeArea, rerun the CheckEm sweep, which reports achievements whose
 * thresholds are met, but only while the local user is authenticated.
 */
using UnityEngine;

using Gamelogic;


using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.Cloud.Analytics;

using GooglePlayGames;


/// <summary>
/// This class acts as a central unit that will
/// track event numbers and trigger them given conditions.
/// </summary>
public class EventManager : Singleton<EventManager>
{
    #region Variables

    /// <summary>
    /// Passed to UnityAnalytics.StartSDK in Start, and only when UseUnityAnalytics is set.
    /// </summary>
    const string appId = "YOUR_UNITY_ANALYTICS_APP_ID";    
   
    //PlayerPrefs Keys
    const string wantToUseGPS = "PlayKey";
    /// <summary>
    /// Each key is used as both section and key in GLPlayerPrefs. wantToUseGPS holds the result of
    /// the last sign-in attempt (false after SignOut), and passKey holds whether a pass was used
    /// since the last ResetYes.
    /// </summary>
    const string passKey = "PassKey";

    /// <summary>
    /// Seconds spent in the current level. Update adds to it only while isTicking is true,
    /// RestartTimer zeroes it, and SendInfos and SendRageQuit report it.
    /// </summary>
    public float LevelTimer = 0f;
    public bool isTicking = false;
    /// <summary>
    /// Retries in the current level. StartLevel resets it, IncrementNumberOfTry raises it,
    /// LastLevel tests it against 5, and the analytics senders report it.
    /// </summary>
    public int NumberOfRetry = 0;

    //Cache
    public TextMesh SignText = null;

    public bool UseAndroidGame = false;
    /// <summary>
    /// Gates the analytics startup and the level event in SendInfos. UseGameAnalytics gates the
    /// design events in SendInfos and SendRageQuit.
    /// </summary>
    public bool UseUnityAnalytics = false;
    public bool UseGameAnalytics = false;


    //Achievements bool
    internal bool BoosterBool = false;
    /// <summary>
    /// Nothing in this class sets these flags. Near its end, CheckEm reports one achievement for
    /// each flag that is true.
    /// </summary>
    internal bool SlowerBool = false;
    internal bool DestructibleBool = false;
    internal bool AttractBool = false;
    internal bool RejectBool = false;

    /// <summary>
    /// Mirrors the passKey preference: Start loads it, UsePass sets it and ResetYes clears it.
    /// While it is true, LastLevel withholds the fast-finish achievement.
    /// </summary>
    bool UsedAPass = false;

    #endregion

    int _timer = 0;

    #region MonoBehaviours

    /// <summary>
    /// CheckLoggedText runs right after the sign-in request, so the label shows the state at that
    /// moment; the Authenticate callback updates it again when the result arrives.
    /// </summary>
    void Start(){

        //Manage if you have used a pass
        if (GLPlayerPrefs.HasKey(passKey,passKey)){
            // Restores the flag written by UsePass, so LastLevel still knows about an earlier pass
            // after the game restarts.
            UsedAPass = GLPlayerPrefs.GetBool(passKey,passKey);
        }
        else{
            // On first run this writes false so the key exists, and later launches take the branch
            // above.
            GLPlayerPrefs.SetBool(passKey,passKey,false);
        }

        //Manage the Google Play Service
        //If the user want to have play services
        if (GLPlayerPrefs.HasKey(wantToUseGPS,wantToUseGPS)){
            // Automatic sign-in happens only when the stored choice is true. SignIn and
            // ShowAchievement store the authentication result, and SignOut stores false.
            if(GLPlayerPrefs.GetBool(wantToUseGPS,wantToUseGPS)){
                //Start Social Service
                SignIn();
            }
        }
        //if it's the first time
        else{
            // First launch defaults to not signed in, so the player has to sign in from the menu.
            GLPlayerPrefs.SetBool(wantToUseGPS,wantToUseGPS,false);
        }        

        CheckLoggedText();
        
        //Start Unity Analytics
        if(UseUnityAnalytics){
            UnityAnalytics.StartSDK (appId);   
        }
    }


    //Tick event to do anything
    void Update(){
        if(isTicking){

            // Accumulates real seconds: 120 frames at 60 frames per second add about 2 to
            // LevelTimer.
            LevelTimer += Time.deltaTime;
        }        
	}

    #endregion
    
    //change the string of the sign in option in the menu
    void CheckLoggedText(){
        // The menu label offers the opposite of the current state, using the same authenticated
        // test that Sign uses to choose between SignOut and SignIn.
        if (Social.localUser.authenticated){
            SignText.text = "SIGN OUT";
        }
        else{
            SignText.text = "SIGN IN";
        }
    }

    /// <summary>
    /// Wipes progress. It clears the pass flag, sets UnlockedLevels to 0 and Bypasses to 3, stores
    /// both in the Stats section, then refreshes the level locks and bypass label, zeroes the
    /// internal play time and saves. The lock check runs after UnlockedLevels is written, so it
    /// sees the reset value.
    /// </summary>
    public void ResetYes(){

        GLPlayerPrefs.SetBool(passKey,passKey,false);
        UsedAPass = false;

        Singleton<SaveManager>.Instance.StartText.text = "START";
        Singleton<SaveManager>.Instance.UnlockedLevels = 0;
        Singleton<SaveManager>.Instance.Bypasses = 3;
        GLPlayerPrefs.SetInt("Stats","UnlockedLevels",Singleton<SaveManager>.Instance.UnlockedLevels);
        GLPlayerPrefs.SetInt("Stats","Bypasses",Singleton<SaveManager>.Instance.Bypasses);
        Singleton<LevelSelectionManager>.Instance.CheckLockedLevels();
        // The label is the count with an x prefix, for example x3 after a reset.
        Singleton<SaveManager>.Instance.BypassText.text = "x" + Singleton<SaveManager>.Instance.Bypasses;

        Singleton<SaveManager>.Instance.InternalTimePlayed = 0;
        Singleton<SaveManager>.Instance.SaveStats();
    }

    /// <summary>
    /// When already authenticated, this opens the achievements UI at once. Otherwise it makes Play
    /// Games the active Social platform if needed, authenticates, stores the result as the sign-in
    /// preference, and opens the UI only on success.
    /// </summary>
    public void ShowAchievement(){
        
        if (Social.localUser.authenticated){
            GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
            
        }
        else{
            //if it was crashing
            if (Social.Active != GooglePlayGames.PlayGamesPlatform.Instance){
                GooglePlayGames.PlayGamesPlatform.Activate();
            }
            Social.localUser.Authenticate((bool success) => {
                Singleton<LevelSelectionManager>.Instance.GetCurrentStack();
                CheckLoggedText();
                GLPlayerPrefs.SetBool(wantToUseGPS,wantToUseGPS,success);
                if (success){
                    //Show achievements UI
                    GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
                }
            });
        }
        
    }

    /// <summary>
    /// Toggles sign-in state, with the same test that CheckLoggedText uses to pick its label.
    /// </summary>
    public void Sign(){
        if (Social.localUser.authenticated){
            SignOut();
        }
        else{
            SignIn();
        }
    }

    /// <summary>
    /// Casts Social.Active to the Play Games platform to sign out, then stores false so Start does
    /// not sign in on the next launch.
    /// </summary>
    public void SignOut(){
        
        ((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
        CheckLoggedText();
        GLPlayerPrefs.SetBool(wantToUseGPS,wantToUseGPS,false);
    }

    public void SignIn(){

        //if it was crashing
        if (Social.Active != GooglePlayGames.PlayGamesPlatform.Instance){
            // Activate makes Play Games the Social.Active platform, so Social.localUser and
            // Social.ReportProgress go through it. It runs only when another platform is active.
            GooglePlayGames.PlayGamesPlatform.Activate();
        }

        Social.localUser.Authenticate((bool success) =>
        {   
            Singleton<LevelSelectionManager>.Instance.GetCurrentStack();
            CheckLoggedText();
            // Runs the full achievement sweep after sign-in. On failure, the sweep only refreshes
            // the label, because it checks authentication first.
            CheckAllUnlockedAchievements();
            GLPlayerPrefs.SetBool(wantToUseGPS,wantToUseGPS,success);
        });
    }

    public void RestartTimer(){
        LevelTimer = 0;
    }


    public void StopTicking(){
        isTicking = false;
    }

    public void StartTicking(){
        isTicking = true;
    }


    /// <summary>
    /// Zeroes and starts the timer and resets retries, so SendInfos and SendRageQuit report numbers
    /// for this level alone.
    /// </summary>
    public void StartLevel(){
        StartTimer();
        NumberOfRetry = 0;
    }

    public void IncrementNumberOfTry(){
        NumberOfRetry += 1;
        // The test is equality, so the pass is granted once, on the 25th retry; later retries in
        // the same level grant nothing until StartLevel resets the count.
        if (NumberOfRetry == 25){
            Singleton<SaveManager>.Instance.AddPass();
        }
    }

    //Also send an event to GA
    public void UsePass(){

        // The event name carries UnlockedLevels minus one (for example, 12 unlocked gives
        // UsePass:11), with a value of 1.
        GA.API.Design.NewEvent("UsePass:" + (Singleton<SaveManager>.Instance.UnlockedLevels - 1).ToString(),1f);
        UsedAPass = true;
        GLPlayerPrefs.SetBool(passKey,passKey,true);
    }

    public void Rate(){

        MNAndroidNative.RedirectStoreRatingPage("https://play.google.com/store/apps/details?id=com.example.bouncegame");

        // Reports full progress on an achievement right after opening the store page; the empty
        // callback ignores the result.
        Social.ReportProgress("CgkI5ouOkfsUEAIQLA", 100.0, (bool success) => {
        }); 
    }

    public void Donate(){

        Application.OpenURL("https://donate.example/bouncegame");

        // Same pattern as Rate: it opens the page, then reports full progress on another
        // achievement.
        Social.ReportProgress("CgkI5ouOkfsUEAIQKw", 100.0, (bool success) => {
        }); 
    }

    /// <summary>
    /// Resets first, then ticks, so Update starts adding from zero.
    /// </summary>
    public void StartTimer(){

        RestartTimer();
        StartTicking();
    }


    public void LastLevel(){
        // The cast happens before the integer division, so 2459 gives 40 and qualifies while 2460
        // gives 41 and does not. The achievement also needs that no pass was used.
        if((int)Singleton<SaveManager>.Instance.InternalTimePlayed/60 <= 40 && !UsedAPass){
            UnlockEvent("CgkI5ouOkfsUEAIQEw");
        }

        // NumberOfRetry counts only since the last StartLevel, so this looks at retries in the
        // final level alone.
        if(NumberOfRetry <= 5){
            UnlockEvent("CgkI5ouOkfsUEAIQEQ");
        }
    }

    public void SpaceInv(){
        UnlockEvent("CgkI5ouOkfsUEAIQEg");
    }
        
    /// <summary>
    /// Reports 100 percent progress for the given id, but only when the local user is
    /// authenticated; otherwise the call does nothing.
    /// </summary>
    public void UnlockEvent(string _event){
        
        if(Social.localUser.authenticated){
            Social.ReportProgress(_event, 100.0, (bool success) => {
            }); 
        }
    }
        
    public void CheckUnlockedAchievements(){
    }

    /// <summary>
    /// StopAllCoroutines stops every coroutine on this component, including a CheckEm still
    /// running, so repeated calls restart the sweep instead of running two at once.
    /// </summary>
    public void CheckAllUnlockedAchievements(){

        CheckLoggedText();

        if(Social.localUser.authenticated){
            StopAllCoroutines();
            StartCoroutine(CheckEm());
        }
    }

    /// <summary>
    /// Tests each achievement condition in turn and reports full progress for any that holds,
    /// waiting for the end of a frame after each test so the reports spread over frames. Counts and
    /// time use strict greater-than tests: 2000 rebounds passes the tests above 999 and lower, but
    /// not the one above 2000.
    /// </summary>
    IEnumerator CheckEm(){

        if(Singleton<SaveManager>.Instance.NumberOfRebounds > 4000){
            Social.ReportProgress("CgkI5ouOkfsUEAIQLg", 100.0, (bool success) => {
            });                   
        }

        yield return new WaitForEndOfFrame();

        if(Singleton<SaveManager>.Instance.NumberOfRebounds > 2000){
            Social.ReportProgress("CgkI5ouOkfsUEAIQLQ", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();


        if(Singleton<SaveManager>.Instance.NumberOfRebounds > 999){
            Social.ReportProgress("CgkI5ouOkfsUEAIQBw", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();


        if(Singleton<SaveManager>.Instance.NumberOfRebounds > 500){
            Social.ReportProgress("CgkI5ouOkfsUEAIQBg", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();


        if(Singleton<SaveManager>.Instance.NumberOfRebounds > 250){
            Social.ReportProgress("CgkI5ouOkfsUEAIQBQ", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();


        if(Singleton<SaveManager>.Instance.NumberOfRebounds > 100){
            Social.ReportProgress("CgkI5ouOkfsUEAIQBA", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();


        if(Singleton<SaveManager>.Instance.NumberOfRebounds > 25){
            Social.ReportProgress("CgkI5ouOkfsUEAIQAw", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();


        if(Singleton<SaveManager>.Instance.NumberOfRebounds > 1){
            Social.ReportProgress("CgkI5ouOkfsUEAIQAQ", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();



        if(Singleton<SaveManager>.Instance.NumberOfDeaths > 999){
            Social.ReportProgress("CgkI5ouOkfsUEAIQKA", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();



        if(Singleton<SaveManager>.Instance.NumberOfDeaths > 500){
            Social.ReportProgress("CgkI5ouOkfsUEAIQJw", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();
            

        if(Singleton<SaveManager>.Instance.NumberOfDeaths > 250){
            Social.ReportProgress("CgkI5ouOkfsUEAIQJg", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();
            

        if(Singleton<SaveManager>.Instance.NumberOfDeaths > 200){
            Social.ReportProgress("CgkI5ouOkfsUEAIQDA", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();
            

        if(Singleton<SaveManager>.Instance.NumberOfDeaths > 150){
            Social.ReportProgress("CgkI5ouOkfsUEAIQCw", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();
            

        if(Singleton<SaveManager>.Instance.NumberOfDeaths > 100){
            Social.ReportProgress("CgkI5ouOkfsUEAIQCg", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();


        if(Singleton<SaveManager>.Instance.NumberOfDeaths > 50){
            Social.ReportProgress("CgkI5ouOkfsUEAIQCQ", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();


        if(Singleton<SaveManager>.Instance.NumberOfDeaths > 10){
            Social.ReportProgress("CgkI5ouOkfsUEAIQCA", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        ////////////////////////Time
        if((int)Singleton<SaveManager>.Instance.TimePlayed/60 > 90){
            Social.ReportProgress("CgkI5ouOkfsUEAIQEA", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        // Same integer division as in LastLevel: a TimePlayed of 3659 gives 60 and fails, while
        // 3660 gives 61 and passes.
        if((int)Singleton<SaveManager>.Instance.TimePlayed/60 > 60){
            Social.ReportProgress("CgkI5ouOkfsUEAIQDw", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if((int)Singleton<SaveManager>.Instance.TimePlayed/60 > 30){
            Social.ReportProgress("CgkI5ouOkfsUEAIQDg", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if((int)Singleton<SaveManager>.Instance.TimePlayed/60 > 10){
            Social.ReportProgress("CgkI5ouOkfsUEAIQDQ", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();


        if(Singleton<SaveManager>.Instance.NumberOfTaps > 999){
            Social.ReportProgress("CgkI5ouOkfsUEAIQKQ", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        Singleton<LevelSelectionManager>.Instance.GetCurrentStack();

        // Level tests use >=, so exactly 12 unlocked levels counts. With 40 unlocked, the 39, 33,
        // 27, 21 and 12 tests all report.
        if(Singleton<SaveManager>.Instance.UnlockedLevels >= 99){
            Social.ReportProgress("CgkI5ouOkfsUEAIQJQ", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if(Singleton<SaveManager>.Instance.UnlockedLevels >= 84){
            Social.ReportProgress("CgkI5ouOkfsUEAIQJA", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if(Singleton<SaveManager>.Instance.UnlockedLevels >= 75){
            Social.ReportProgress("CgkI5ouOkfsUEAIQIw", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if(Singleton<SaveManager>.Instance.UnlockedLevels >= 66){
            Social.ReportProgress("CgkI5ouOkfsUEAIQIg", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if(Singleton<SaveManager>.Instance.UnlockedLevels >= 57){
            Social.ReportProgress("CgkI5ouOkfsUEAIQIQ", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if(Singleton<SaveManager>.Instance.UnlockedLevels >= 48){
            Social.ReportProgress("CgkI5ouOkfsUEAIQIA", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if(Singleton<SaveManager>.Instance.UnlockedLevels >= 39){
            Social.ReportProgress("CgkI5ouOkfsUEAIQHw", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if(Singleton<SaveManager>.Instance.UnlockedLevels >= 33){
            Social.ReportProgress("CgkI5ouOkfsUEAIQHg", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if(Singleton<SaveManager>.Instance.UnlockedLevels >= 27){
            Social.ReportProgress("CgkI5ouOkfsUEAIQHQ", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if(Singleton<SaveManager>.Instance.UnlockedLevels >= 21){
            Social.ReportProgress("CgkI5ouOkfsUEAIQHA", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if(Singleton<SaveManager>.Instance.UnlockedLevels >= 12){
            Social.ReportProgress("CgkI5ouOkfsUEAIQGw", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();


        // Each flag maps to one achievement and is read as it stands when the sweep reaches it,
        // several frames after the sweep started.
        if(BoosterBool){
            Social.ReportProgress("CgkI5ouOkfsUEAIQFQ", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if(SlowerBool){
            Social.ReportProgress("CgkI5ouOkfsUEAIQFg", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if(DestructibleBool){
            Social.ReportProgress("CgkI5ouOkfsUEAIQFw", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();
            
        if(AttractBool){
            Social.ReportProgress("CgkI5ouOkfsUEAIQGA", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();

        if(RejectBool){
            Social.ReportProgress("CgkI5ouOkfsUEAIQGg", 100.0, (bool success) => {
            }); 
        }
        yield return new WaitForEndOfFrame();
                
    }


    /// <summary>
    /// Sets the GameAnalytics custom area to the current level name, then reruns the achievement
    /// sweep, which also refreshes the sign-in label.
    /// </summary>
    public void ChangeArea(){

        //change game analytics area
        GA.SettingsGA.SetCustomArea(Singleton<LevelController>.Instance.LevelName);

        CheckAllUnlockedAchievements();
    }

    /// <summary>
    /// Stops the timer first, so LevelTimer holds the time at quit. The same time and retry pair is
    /// sent under several event names, keyed both by level name and by 1-based list position: index
    /// 0 is sent as position 1.
    /// </summary>
    public void SendRageQuit(){
        StopTicking();
        ChangeArea();

        if(UseGameAnalytics){
            GA.API.Design.NewEvent("Level:" + Singleton<LevelController>.Instance.LevelName + ":Quit");
            GA.API.Design.NewEvent("Level:" + Singleton<LevelController>.Instance.LevelName + ":NumberOfRetriesBeforeQuit",NumberOfRetry);
            GA.API.Design.NewEvent("Level:" + Singleton<LevelController>.Instance.LevelName + ":TimeWastedBeforeQuit",LevelTimer);

            GA.API.Design.NewEvent("RageQuitTime:" + Singleton<LevelController>.Instance.LevelName,LevelTimer);
            GA.API.Design.NewEvent("RageQuitRetries:" + Singleton<LevelController>.Instance.LevelName,NumberOfRetry);
            GA.API.Design.NewEvent("RageQuitRetriesPos:" + (Singleton<LevelSelectionManager>.Instance.IndexOfCurrentLevel+1).ToString(),NumberOfRetry);
        }
    }

    /// <summary>
    /// The counterpart to SendRageQuit for completion. UsedBounces is PersistentNumberOfBounces
    /// minus GameController's Bounces, so 10 and 3 report 7. Time and retries go out keyed by level
    /// name, by position, and nested under Position.
    /// </summary>
    public void SendInfos(){

        StopTicking();
        ChangeArea();

        CheckLoggedText();

        if(UseUnityAnalytics){
            UnityAnalytics.CustomEvent ("Level", new System.Collections.Generic.Dictionary<string, object>{
                { "LevelFile", Singleton<LevelController>.Instance.LevelName },
                { "LevelPosition", (Singleton<LevelSelectionManager>.Instance.IndexOfCurrentLevel + 1).ToString() },
                { "TimeToCompleteLevel", LevelTimer },
                { "NumberOfRetries", NumberOfRetry },
                { "UsedBounces ", Singleton<LevelController>.Instance.PersistentNumberOfBounces - Singleton<GameController>.Instance.Bounces },
                { "TotalBounces", Singleton<LevelController>.Instance.PersistentNumberOfBounces }
                
            }); 
        }

        if(UseGameAnalytics){

            GA.API.Design.NewEvent("Level:" + Singleton<LevelController>.Instance.LevelName + ":TimeToComplete",LevelTimer);
            GA.API.Design.NewEvent("Level:" + Singleton<LevelController>.Instance.LevelName + ":NumberOfRetries",NumberOfRetry);
            GA.API.Design.NewEvent("Level:" + Singleton<LevelController>.Instance.LevelName + ":UsedBounces",(Singleton<LevelController>.Instance.PersistentNumberOfBounces - Singleton<GameController>.Instance.Bounces));
            GA.API.Design.NewEvent("Level:" + Singleton<LevelController>.Instance.LevelName + ":NumberOfBounces",Singleton<LevelController>.Instance.PersistentNumberOfBounces);

            GA.API.Design.NewEvent("TimeToCompleteLevel:" + Singleton<LevelController>.Instance.LevelName,LevelTimer);
            GA.API.Design.NewEvent("NumberOfRetries:" + Singleton<LevelController>.Instance.LevelName,NumberOfRetry);

            GA.API.Design.NewEvent("PosTimeToCompleteLevel:" + (Singleton<LevelSelectionManager>.Instance.IndexOfCurrentLevel+1).ToString(),LevelTimer);
            GA.API.Design.NewEvent("PosNumberOfRetries:" + (Singleton<LevelSelectionManager>.Instance.IndexOfCurrentLevel+1).ToString(),NumberOfRetry);

            GA.API.Design.NewEvent("Position:" + (Singleton<LevelSelectionManager>.Instance.IndexOfCurrentLevel+1).ToString()+":TimeToCompleteLevel ",LevelTimer);
            GA.API.Design.NewEvent("Position:" + (Singleton<LevelSelectionManager>.Instance.IndexOfCurrentLevel+1).ToString()+":NumberOfRetries ",NumberOfRetry);
        }
    }
}
