// The start: plays Unity's part. It builds the scene's objects in code, runs frames and calls the
// scripts' public methods as buttons and other scripts do, one command a line from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Loads the scene before reading any command, so the first command already finds every manager
    /// with its Awake and Start run.
    /// </summary>
    static void Main(){
        BuildScene();
        Run(Console.In);
    }

    static TextMesh Text(string name){
        return new GameObject(name).AddComponent<TextMesh>();
    }

    static ParticleSystem Particles(string name){
        return new GameObject(name).AddComponent<ParticleSystem>();
    }

    /// <summary>
    /// Loads the scene: one object per manager with the inspector's values, then the first frame.
    /// </summary>
    public static void BuildScene(){
        // Marks the last launch's objects destroyed and empties the list, so a second call in the
        // same process acts as a relaunch. Cached Singleton instances then compare equal to null
        // and are searched for again, and Social goes back to nobody signed in.
        Engine.Clear();

        // AddComponent runs Awake at once, before the fields below are set, so only Start, in the
        // frame at the end, sees SignText and the two flags.
        EventManager _events = new GameObject("EventManager").AddComponent<EventManager>();
        _events.SignText = Text("SignText");
        _events.UseUnityAnalytics = true;
        _events.UseGameAnalytics = true;

        FeedbackManager _feedback = new GameObject("FeedbackManager").AddComponent<FeedbackManager>();
        _feedback.CollisionParticle = Particles("CollisionParticle");
        _feedback.EndParticles = Particles("EndParticles");
        _feedback.BounceCounter = Text("BounceCounter");
        _feedback.BestScore = Text("BestScore");
        _feedback.CurrentScore = Text("CurrentScore");
        _feedback.LevelInfos = Text("LevelInfos");

        new GameObject("EveryplayManager").AddComponent<EveryplayManager>();

        SaveManager _save = new GameObject("SaveManager").AddComponent<SaveManager>();
        _save.StartText = Text("StartText");
        _save.BypassText = Text("BypassText");

        LevelSelectionManager _selection = new GameObject("LevelSelectionManager").AddComponent<LevelSelectionManager>();
        // CheckLockedLevels shows lock i only when i is greater than UnlockedLevels. With 0 levels
        // unlocked, Lock0 stays hidden while Lock1 and Lock2 show.
        _selection.LevelLocks = new[] { new GameObject("Lock0"), new GameObject("Lock1"), new GameObject("Lock2") };

        LevelController _level = new GameObject("LevelController").AddComponent<LevelController>();
        _level.LevelName = "Level1";
        _level.PersistentNumberOfBounces = 10;
        GameObject _ball = new GameObject("Ball");
        // Parenting adds the ball to the level's children, so Transform.Find("Ball") on the level
        // finds it.
        _ball.transform.parent = _level.transform;
        _ball.AddComponent<BallBehaviour>().BouncerCounter = Text("BallCounter");

        new GameObject("GameController").AddComponent<GameController>();

        Engine.RunFrame();
    }

    /// <summary>
    /// Runs commands until the input ends: "frames N", "set Type.Field value" or "Type.Method args".
    /// </summary>
    public static void Run(TextReader input){
        string _line;
        while ((_line = input.ReadLine()) != null){
            // Extra spaces make no empty words, so a blank line is skipped and "frames  5" still
            // has two words.
            string[] _words = _line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (_words.Length == 0){
                continue;
            }
            try{
                if (_words[0] == "frames" && _words.Length == 2){
                    // A count of 0 or less runs no frame. A word that is not a number throws, and
                    // the catch below reports it.
                    for (int i = int.Parse(_words[1]); i > 0; i--){
                        Engine.RunFrame();
                    }
                }
                else if (_words[0] == "set" && _words.Length == 3){
                    string[] _name = _words[1].Split('.');
                    // For "set SaveManager.Bypasses 7", the scene's SaveManager is found, then its
                    // field by name. Non-public fields are included so the check below can refuse
                    // private ones, and a name with no such field fails here and is reported.
                    FieldInfo _field = Find(_name[0], out object _instance).GetField(_name[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (!_field.IsPublic && !_field.IsAssembly){
                        throw new MissingFieldException(_words[1]);
                    }
                    _field.SetValue(_instance, Convert(_words[2], _field.FieldType));
                }
                else{
                    string[] _name = _words[0].Split('.');
                    string[] _args = _words.Skip(1).ToArray();
                    // Takes the first public method of that name whose parameter list fits the
                    // words: at least as many parameters as words, and no more required ones than
                    // words. "FeedbackManager.UpdateScore 3" therefore matches a one-parameter
                    // UpdateScore, and when nothing matches, First throws.
                    MethodInfo _method = Find(_name[0], out object _instance).GetMethods().First(m => m.Name == _name[1]
                        && m.GetParameters().Length >= _args.Length && m.GetParameters().Count(p => !p.IsOptional) <= _args.Length);
                    // Each word is converted to its parameter's type, and any parameter beyond the
                    // words takes its default. For example, "1.5,2 identity CollisionParticle"
                    // becomes Vector2 (1.5, 2), Quaternion.identity and that object's component.
                    _method.Invoke(_instance, _method.GetParameters().Select((p, i) => i < _args.Length ? Convert(_args[i], p.ParameterType) : p.DefaultValue).ToArray());
                }
            }
            catch (Exception e){
                // Invoke wraps the called method's exception, so the inner message is the one
                // printed; a failing command never stops the loop.
                Console.WriteLine("Cannot run \"" + _line + "\": " + (e.InnerException ?? e).Message);
            }
        }
    }

    //The scene's instance of the named type
    static Type Find(string typeName, out object instance){
        // The name is looked up as a full type name in the scripts' assembly, and an unknown name
        // throws here.
        Type _type = typeof(EventManager).Assembly.GetType(typeName, true);
        // The method is built for the runtime type. The instance is null when the scene has no
        // such component.
        instance = typeof(UnityEngine.Object).GetMethod("FindObjectOfType").MakeGenericMethod(_type).Invoke(null, null);
        return _type;
    }

    static object Convert(string value, Type type){
        if (type == typeof(Vector2)){
            // Reads two numbers joined by a comma, with a dot as the decimal mark: "1.5,2" gives
            // (1.5, 2).
            string[] _xy = value.Split(',');
            return new Vector2(float.Parse(_xy[0], CultureInfo.InvariantCulture), float.Parse(_xy[1], CultureInfo.InvariantCulture));
        }
        if (type == typeof(Quaternion)){
            // Any word gives the identity rotation; the word itself is never read.
            return Quaternion.identity;
        }
        if (typeof(Component).IsAssignableFrom(type)){
            // The word names a GameObject, and that object's first component of the wanted type is
            // passed.
            return GameObject.Find(value).GetComponent(type);
        }
        // Other types, such as int, float, bool ("false") or string, go through ChangeType with
        // the invariant culture.
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
