// Stand-in for the Unity engine, a host that can't be had here: only the members the project's
// code calls. It "renders" by printing one line, and Engine.RunFrame plays one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The scene's objects and the frame loop: Clear unloads the scene, RunFrame calls Start before a
    /// behaviour's first Update, Update on every behaviour, then steps each running coroutine once.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();

        public static void Clear(){
            foreach (GameObject _object in Objects){
                _object.isDestroyed = true;
            }
            Objects.Clear();
            Social.Reset();
        }

        public static void RunFrame(){
            List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
            foreach (GameObject _object in Objects.ToArray()){
                foreach (Component _component in _object.components){
                    if (_component is MonoBehaviour _behaviour && _object.activeSelf){
                        _behaviours.Add(_behaviour);
                    }
                }
            }
            foreach (MonoBehaviour _behaviour in _behaviours){
                if (!_behaviour.started){
                    _behaviour.started = true;
                    _behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour _behaviour in _behaviours){
                _behaviour.Call("Update");
            }
            foreach (MonoBehaviour _behaviour in _behaviours){
                _behaviour.StepCoroutines();
            }
        }
    }

    public class Object
    {
        internal virtual bool destroyed { get { return false; } }

        public virtual string name { get; set; }

        /// <summary>
        /// Unity skips inactive objects here, while this stub also returns components on hidden
        /// objects, taking the first in creation order.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object{
            foreach (GameObject _object in Engine.Objects){
                T _found = _object.GetComponent<T>();
                if (_found != null){
                    return _found;
                }
            }
            return null;
        }

        // As in Unity, an object of an unloaded scene compares equal to null.
        public static bool operator ==(Object a, Object b){
            bool _aNull = (object)a == null || a.destroyed;
            bool _bNull = (object)b == null || b.destroyed;
            return _aNull || _bNull ? _aNull && _bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b){
            return !(a == b);
        }

        public override bool Equals(object other){
            return other is Object _other ? this == _other : other == null && destroyed;
        }

        public override int GetHashCode(){
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isDestroyed = false;

        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        internal override bool destroyed { get { return isDestroyed; } }

        public GameObject(string name){
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        /// <summary>
        /// Unity's Find skips inactive objects and reads "/" as a path. This stub matches any
        /// object, hidden or not, by its whole name.
        /// </summary>
        public static GameObject Find(string name){
            return Engine.Objects.Find(o => o.name == name);
        }

        public T AddComponent<T>() where T : Component, new(){
            T _component = new T();
            _component.gameObject = this;
            components.Add(_component);
            (_component as MonoBehaviour)?.Call("Awake");
            return _component;
        }

        public Component GetComponent(Type type){
            return components.Find(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Object{
            return GetComponent(typeof(T)) as T;
        }

        public void SetActive(bool value){
            activeSelf = value;
            Console.WriteLine(name + ": " + (value ? "shown" : "hidden"));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool destroyed { get { return gameObject.destroyed; } }

        public T GetComponent<T>() where T : Object{
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started = false;
        readonly List<IEnumerator> _coroutines = new List<IEnumerator>();

        internal void Call(string method){
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
        }

        // As in Unity, the coroutine runs at once up to its first yield.
        public void StartCoroutine(IEnumerator routine){
            if (routine.MoveNext()){
                _coroutines.Add(routine);
            }
        }

        public void StopCoroutine(IEnumerator routine){
            _coroutines.Remove(routine);
        }

        public void StopAllCoroutines(){
            _coroutines.Clear();
        }

        // Any yield resumes on the next frame.
        internal void StepCoroutines(){
            foreach (IEnumerator _routine in _coroutines.ToArray()){
                if (_coroutines.Contains(_routine) && !_routine.MoveNext()){
                    _coroutines.Remove(_routine);
                }
            }
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> _children = new List<Transform>();
        Transform _parent;

        public Vector3 position { get; set; }

        public Transform parent{
            get { return _parent; }
            set { _parent?._children.Remove(this); _parent = value; value?._children.Add(this); }
        }

        /// <summary>
        /// Unity's Transform.Find also follows "/" paths, but this stub looks only at direct
        /// children.
        /// </summary>
        public Transform Find(string name){
            return _children.Find(c => c.name == name);
        }
    }

    public class TextMesh : Component
    {
        string _text = "";

        public Color color { get; set; } = Color.white;

        public string text{
            get { return _text; }
            set { _text = value; Console.WriteLine(name + ": " + value); }
        }
    }

    public class ParticleSystem : Component
    {
        public void Emit(int count){
            Console.WriteLine(name + ": emits " + count + " at " + transform.position);
        }

        public void Clear(){
            Console.WriteLine(name + ": cleared");
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y){
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z){
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Unity prints a fixed number of decimals, but this stub prints each float as it is, for
        /// example (1.5, 2, 0).
        /// </summary>
        public override string ToString(){
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a){
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public static class Time
    {
        /// <summary>
        /// Always 0.02 in this stub. In Unity it is the time the last frame took, so here 15 frames
        /// always add exactly 0.3.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
    }

    public static class Application
    {
        public static void OpenURL(string url){
            Console.WriteLine("Open URL: " + url);
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class WaitForFixedUpdate
    {
    }
}
