/*
 * Runs the example's BuildScene and Run in the same process, as if the app were launched and
 * played, and checks what the stubs print and the prefs file they write. Each test gets its own
 * temporary prefs file through PLAYERPREFS_FILE, so a second Launch in one test reads what the
 * first one saved, like a relaunch on the same device. Launch must come before Type, because Type
 * measures output in the writer that Launch installs. Console output, environment variables and
 * the engine's object list are shared by the whole process, which is why parallel test runs are
 * turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of ../shared/JOBS.md through the example's scene and its typed commands.
/// </summary>
public class JobTests : IDisposable
{
    /// <summary>
    /// GetTempFileName creates an empty file, so the first launch reads no keys and every stat
    /// takes its default.
    /// </summary>
    readonly string _prefs = Path.GetTempFileName();
    StringWriter _out;

    public JobTests(){
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", _prefs);
        // Clears a decline that another test may have left, since environment variables outlive
        // the test instance.
        Environment.SetEnvironmentVariable("SIGN_IN_DECLINED", null);
    }

    public void Dispose(){
        File.Delete(_prefs);
    }

    //Starts the program anew, as a new launch, and types the commands
    string Launch(params string[] commands){
        // A fresh writer for each launch, so the returned text holds only this launch, starting
        // with its first frame.
        _out = new StringWriter();
        Console.SetOut(_out);
        Program.BuildScene();
        Type(commands);
        return _out.ToString();
    }

    //Types the commands and returns what they printed
    string Type(params string[] commands){
        // Remembers where the output stood, so only the text these commands print is returned.
        int _start = _out.ToString().Length;
        // Joined with newlines, the commands reach Run one per line, and Run returns when the
        // reader ends.
        Program.Run(new StringReader(string.Join("\n", commands)));
        return _out.ToString().Substring(_start);
    }

    string Prefs(){
        return File.ReadAllText(_prefs);
    }

    static string Last(string output, string name){
        // Takes the value after "name: " on that object's last line, so "BypassText: x4" gives
        // "x4". TrimEnd drops a trailing "\r", and a name that never printed makes Last throw.
        return output.Split('\n').Last(l => l.StartsWith(name + ": ")).TrimEnd().Substring(name.Length + 2);
    }

    static string[] Repeat(string command, int times){
        return Enumerable.Repeat(command, times).ToArray();
    }

    [Fact]
    public void FirstLaunchCreatesBothKeysFalseShowsSignInAndStartsAnalytics(){
        string _output = Launch();
        // Prefs lines read "group.name=value" because GLPlayerPrefs joins the two with a dot. A
        // first launch is expected to write both keys as 0.
        Assert.Contains("PassKey.PassKey=0", Prefs());
        Assert.Contains("PlayKey.PlayKey=0", Prefs());
        Assert.Equal("SIGN IN", Last(_output, "SignText"));
        Assert.Contains("Unity Analytics: started", _output);
        Assert.DoesNotContain("Play Games", _output);
    }

    [Fact]
    public void LaterLaunchSignsInWhenTheSavedChoiceIsTrue(){
        Launch("EventManager.SignIn");
        // The second launch rebuilds the scene and reads the choice the first launch saved in the
        // same file.
        string _output = Launch();
        Assert.Contains("Play Games: signed in", _output);
        Assert.Equal("SIGN OUT", Last(_output, "SignText"));
    }

    [Fact]
    public void LevelTimerAddsDeltaTimeOnlyWhileTicking(){
        Launch("EventManager.StartLevel", "frames 10", "EventManager.StopTicking", "frames 5", "EventManager.StartTicking", "frames 5");
        // Fifteen ticking frames times the fixed 0.02 give 0.3, and the five frames between stop
        // and start add nothing. The value is compared to three decimal places.
        Assert.Equal(0.3f, Singleton<EventManager>.Instance.LevelTimer, 3);
        Type("EventManager.RestartTimer");
        Assert.Equal(0f, Singleton<EventManager>.Instance.LevelTimer);
    }

    [Fact]
    public void OnlyThe25thRetryOfALevelAttemptGivesAPass(){
        // Twenty-four retries keep the starting 3 bypasses. The 25th retry gives a fourth, shows
        // "x4" and saves it.
        Launch(Repeat("EventManager.IncrementNumberOfTry", 24));
        Assert.Equal(3, Singleton<SaveManager>.Instance.Bypasses);
        Assert.Equal("x4", Last(Type("EventManager.IncrementNumberOfTry"), "BypassText"));
        Assert.Contains("Stats.Bypasses=4", Prefs());
        // Thirty more retries within the same attempt give nothing more.
        Type(Repeat("EventManager.IncrementNumberOfTry", 30));
        Assert.Equal(4, Singleton<SaveManager>.Instance.Bypasses);
        // StartLevel begins a new attempt, whose own 25th retry gives the fifth bypass.
        Type("EventManager.StartLevel");
        Type(Repeat("EventManager.IncrementNumberOfTry", 25));
        Assert.Equal(5, Singleton<SaveManager>.Instance.Bypasses);
    }

    [Fact]
    public void ResetYesSavesNoLevelsThreeBypassesAndNoUsedPass(){
        // The set commands change SaveManager fields only in memory. ResetYes is then expected to
        // return to 0 levels and 3 bypasses, clear the used-pass flag and save all three.
        string _output = Launch("set SaveManager.UnlockedLevels 2", "set SaveManager.Bypasses 7", "EventManager.UsePass", "EventManager.ResetYes");
        Assert.Equal("START", Last(_output, "StartText"));
        Assert.Equal("x3", Last(_output, "BypassText"));
        // With 0 levels unlocked, Lock0 is hidden and Lock1 is shown, as CheckLockedLevels' i >
        // UnlockedLevels gives.
        Assert.Equal("hidden", Last(_output, "Lock0"));
        Assert.Equal("shown", Last(_output, "Lock1"));
        Assert.Contains("Stats.UnlockedLevels=0", Prefs());
        Assert.Contains("Stats.Bypasses=3", Prefs());
        Assert.Contains("PassKey.PassKey=0", Prefs());
    }

    [Fact]
    public void SignSignsInThenOut(){
        string _output = Launch("EventManager.Sign");
        Assert.Contains("Play Games: signed in", _output);
        Assert.Equal("SIGN OUT", Last(_output, "SignText"));
        Assert.Contains("PlayKey.PlayKey=1", Prefs());
        // A second Sign in the same launch is expected to sign out and save 0.
        _output = Type("EventManager.Sign");
        Assert.Contains("Play Games: signed out", _output);
        Assert.Equal("SIGN IN", Last(_output, "SignText"));
        Assert.Contains("PlayKey.PlayKey=0", Prefs());
    }

    [Fact]
    public void DeclinedSignInKeepsSignInAndSavesFalse(){
        Launch("EventManager.SignIn");
        // Set after the first launch, so only the next Authenticate declines, because the stub
        // reads the variable on each call.
        Environment.SetEnvironmentVariable("SIGN_IN_DECLINED", "1");
        string _output = Type("EventManager.SignIn");
        Assert.Contains("Play Games: sign-in declined", _output);
        Assert.Equal("SIGN IN", Last(_output, "SignText"));
        Assert.Contains("PlayKey.PlayKey=0", Prefs());
    }

    [Fact]
    public void ShowAchievementSignsInFirst(){
        string _output = Launch("EventManager.ShowAchievement");
        Assert.Contains("Play Games: signed in", _output);
        // EndsWith checks that the achievements screen is the last thing printed, after the
        // sign-in.
        Assert.EndsWith("Play Games: achievements shown", _output.TrimEnd());
    }

    [Fact]
    public void UsePassSendsItsEventAndSavesTheFlag(){
        string _output = Launch("set SaveManager.UnlockedLevels 5", "EventManager.UsePass");
        Assert.Contains("GameAnalytics: UsePass:4 = 1", _output);
        Assert.Contains("PassKey.PassKey=1", Prefs());
    }

    [Fact]
    public void RateAndDonateOpenTheirPageAndReportTheirAchievement(){
        string _output = Launch("EventManager.SignIn", "EventManager.Rate", "EventManager.Donate");
        Assert.Contains("Store page: https://play.google.com/store/apps/details?id=com.example.bouncegame", _output);
        Assert.Contains("Play Games: achievement CgkI5ouOkfsUEAIQLA progress 100", _output);
        Assert.Contains("Open URL: https://donate.example/bouncegame", _output);
        Assert.Contains("Play Games: achievement CgkI5ouOkfsUEAIQKw progress 100", _output);
    }

    [Fact]
    public void SingleAchievementsAreReportedOnlyWhenSignedIn(){
        // While signed out, the stub prints no achievement line. After SignIn, the same two
        // commands are expected to report three achievements between them.
        Assert.DoesNotContain("achievement", Launch("EventManager.LastLevel", "EventManager.SpaceInv"));
        string _output = Type("EventManager.SignIn", "EventManager.LastLevel", "EventManager.SpaceInv");
        Assert.Contains("CgkI5ouOkfsUEAIQEw progress 100", _output);
        Assert.Contains("CgkI5ouOkfsUEAIQEQ progress 100", _output);
        Assert.Contains("CgkI5ouOkfsUEAIQEg progress 100", _output);
    }

    [Fact]
    public void LastLevelIsBlockedByAPassUsedInAnyLaunch(){
        string _output = Launch("EventManager.SignIn", "EventManager.UsePass", "EventManager.LastLevel");
        Assert.Contains("CgkI5ouOkfsUEAIQEQ progress 100", _output);
        Assert.DoesNotContain("CgkI5ouOkfsUEAIQEw", _output);
        // A relaunch starts from a new scene and the same prefs file, so the block is expected to
        // outlive the launch in which the pass was used.
        Launch();
        Assert.DoesNotContain("CgkI5ouOkfsUEAIQEw", Type("EventManager.LastLevel"));
    }

    [Fact]
    public void AchievementCheckRunsOneCheckAFrame(){
        // With 30 rebounds and a sign-in, five frames are expected to report nothing and the sixth
        // to report one achievement. The 50 frames after that are expected to reach a second one
        // but not a third.
        Launch("set SaveManager.NumberOfRebounds 30", "EventManager.SignIn", "frames 5");
        Assert.DoesNotContain("CgkI5ouOkfsUEAIQAw", _out.ToString());
        Assert.Contains("CgkI5ouOkfsUEAIQAw progress 100", Type("frames 1"));
        string _output = Type("frames 50");
        Assert.Contains("CgkI5ouOkfsUEAIQAQ progress 100", _output);
        Assert.DoesNotContain("CgkI5ouOkfsUEAIQBA", _output);
    }

    [Fact]
    public void OverThirtyMinutesPlayedIsReportedAt100(){
        // 1900 seconds is past 30 minutes (1800 s), so within 60 frames the play-time achievement
        // is expected at 100.
        string _output = Launch("set SaveManager.TimePlayed 1900", "EventManager.SignIn", "frames 60");
        Assert.Contains("Play Games: achievement CgkI5ouOkfsUEAIQDg progress 100", _output);
    }

    [Fact]
    public void LevelAnalyticsSendEachServiceItsEvents(){
        // IndexOfCurrentLevel 2 is expected to appear as position 3 in the events of both
        // services.
        string _output = Launch("set LevelSelectionManager.IndexOfCurrentLevel 2", "EventManager.StartLevel", "frames 10",
            "EventManager.IncrementNumberOfTry", "EventManager.SendInfos", "EventManager.SendRageQuit");
        Assert.Contains("GameAnalytics: area Level1", _output);
        Assert.Contains("Unity Analytics: Level LevelFile=Level1, LevelPosition=3, TimeToCompleteLevel=0.19", _output);
        Assert.Contains("GameAnalytics: Level:Level1:NumberOfRetries = 1", _output);
        Assert.Contains("GameAnalytics: Position:3:NumberOfRetries  = 1", _output);
        Assert.Contains("GameAnalytics: Level:Level1:Quit", _output);
        Assert.Contains("GameAnalytics: RageQuitRetriesPos:3 = 1", _output);
    }

    [Fact]
    public void AnalyticsSendNothingWithTheirFlagOff(){
        // Start has already run with both flags on, so only the sends made after these set
        // commands are checked.
        string _output = Launch("set EventManager.UseGameAnalytics false", "set EventManager.UseUnityAnalytics false",
            "EventManager.SendInfos", "EventManager.SendRageQuit");
        Assert.DoesNotContain("Level:", _output);
        Assert.DoesNotContain("Unity Analytics: Level", _output);
    }

    [Fact]
    public void ParticlesEmitOnThePlayPlaneAndClear(){
        // The three words become Vector2 (1.5, 2), Quaternion.identity and the CollisionParticle
        // object's ParticleSystem. The emit line prints that particle's position as (1.5, 2, 0).
        string _output = Launch("FeedbackManager.InstanciateParticle 1.5,2 identity CollisionParticle", "FeedbackManager.ClearChildren");
        Assert.Contains("CollisionParticle: emits 20 at (1.5, 2, 0)", _output);
        Assert.Contains("CollisionParticle: cleared", _output);
        Assert.Contains("EndParticles: cleared", _output);
    }

    [Fact]
    public void CountersPadToTwoDimmedDigits(){
        // Seven is padded to two digits, with the padding zero inside a color tag. Zero gives two
        // dimmed zeros, and 12 needs no padding.
        Assert.Equal("<color=#FFFFFF66>0</color>7", Last(Launch("set GameController.Bounces 7", "FeedbackManager.UpdateCounter"), "BounceCounter"));
        Assert.Equal("<color=#FFFFFF66>00</color>", Last(Type("FeedbackManager.UpdateCounterFromEditor 0"), "BounceCounter"));
        string _output = Type("FeedbackManager.UpdateCounterFromEditor 12", "FeedbackManager.UpdateLevelInfos 4 Intro");
        Assert.Equal("12", Last(_output, "BounceCounter"));
        Assert.Equal("12", Last(_output, "BallCounter"));
        Assert.Equal("LVL ID : 4.Intro", Last(_output, "LevelInfos"));
    }

    [Fact]
    public void ScoreCountsUpOneAFrameAndZeroResets(){
        // The shown score counts one a frame and is padded to four digits: after a gain of 3 it
        // shows 2 after one frame and 3 a few frames later. UpdateScore 0 shows four dimmed zeros
        // and sets the stored score to 0.
        string _output = Launch("FeedbackManager.UpdateScore 3", "frames 1");
        Assert.Equal("<color=#FFFFFF66>000</color>2", Last(_output, "CurrentScore"));
        Assert.Equal("<color=#FFFFFF66>000</color>3", Last(Type("frames 5"), "CurrentScore"));
        Assert.Equal("<color=#FFFFFF66>0000</color>", Last(Type("FeedbackManager.UpdateScore 0"), "CurrentScore"));
        Assert.Equal(0, Singleton<GameController>.Instance.CurrentScore);
    }

    [Fact]
    public void TwoGainsInARowCountUpOneAFrame(){
        string _output = Launch("FeedbackManager.UpdateScore 5", "FeedbackManager.UpdateScore 5", "frames 1");
        Assert.Equal("<color=#FFFFFF66>000</color>3", Last(_output, "CurrentScore"));
    }

    [Fact]
    public void ScoreOfFourDigitsIsShownAsItIs(){
        // Twelve hundred frames let the count reach 1200, and four digits need no padding.
        Assert.Equal("1200", Last(Launch("FeedbackManager.UpdateScore 1200", "frames 1200"), "CurrentScore"));
    }

    [Fact]
    public void EveryplayManagerIsTheScenesOneInstance(){
        // The first launch's cached instance is destroyed by Clear and compares equal to null, so
        // Instance searches again and returns the second scene's object.
        Launch();
        Launch();
        Assert.Same(GameObject.Find("EveryplayManager").GetComponent<EveryplayManager>(), Singleton<EveryplayManager>.Instance);
    }
}
