// Stand-in for the Unity engine (UnityEngine), which cannot be had here: its objects, components
// and the frames it runs, with the members that the scripts under src/ call and the behaviour they
// rely on. Engine holds the few calls with which the example plays the engine's part.
// No physics, layout or drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = (object)a == null || a.destroyed;
            bool bIsNull = (object)b == null || b.destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Copies the hierarchy with its components; a public field that points into the hierarchy
        // points into the copy. The Awake of the copy's active components runs at once.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            int first = GameObject.all.Count;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            // This stub casts original to GameObject, so passing a component throws
            // InvalidCastException, unlike Unity, which also accepts a component and returns the
            // copy's matching component.
            GameObject copy = Copy((GameObject)(Object)original, null, copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (!(pair.Key is Component) || pair.Key is Transform)
                    continue;
                // Only public fields are carried over here, and every other field keeps what the
                // component's constructor gives; Unity also copies private serialized fields.
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(pair.Key);
                    Object inside = value as Object;
                    field.SetValue(pair.Value, inside != null && copies.ContainsKey(inside) ? copies[inside] : value);
                }
            }
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Awake(first);
            return (T)(Object)copy;
        }

        private static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                    continue;
                Component copied = (Component)Activator.CreateInstance(component.GetType());
                copied.gameObject = copy;
                copy.components.Add(copied);
                copies[component] = copied;
            }
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, copy.transform, copies);
            return copy;
        }

        // The object and its children are gone at once: not found, and called no more.
        public static void Destroy(Object obj)
        {
            // Unity delays the actual destruction until after the current Update loop, while this
            // stub marks the object destroyed at once.
            GameObject gameObject = obj as GameObject;
            if (gameObject != null && gameObject.transform.parent != null)
                gameObject.transform.parent.children.Remove(gameObject.transform);
            Gone(obj);
        }

        private static void Gone(Object obj)
        {
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if ((object)gameObject == null)
                return;
            GameObject.all.Remove(gameObject);
            foreach (Component component in gameObject.components)
                component.destroyed = true;
            foreach (Transform child in gameObject.transform.children)
                Gone(child.gameObject);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public void SetActive(bool value)
        {
            // This stub only sets the flag. In Unity, a first activation runs Awake, activation
            // runs OnEnable, and deactivation runs OnDisable and stops the object's coroutines;
            // none of that happens here.
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T)
                    return (T)component;
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.FindAll(component => component is T).ConvertAll(component => (T)component).ToArray();
        }

        // The object itself first, then its children.
        public T GetComponentInChildren<T>() where T : Component
        {
            // This stub also searches inactive children, unlike Unity, which without
            // includeInactive returns only a component on an active object.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if ((object)found == null)
                    found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        // Calls the method of that name, private too, on each of the object's scripts.
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script has is ignored silently here, whereas Unity's default logs
            // an error for a message with no receiver.
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour)
                    ((MonoBehaviour)component).Call(methodName, value);
        }

        // A name or a path "a/b/c"; active objects only.
        public static GameObject Find(string name)
        {
            string[] path = name.Split(new[] { '/' }, 2);
            foreach (GameObject gameObject in all)
            {
                if (gameObject.name != path[0] || !gameObject.activeInHierarchy)
                    continue;
                Transform found = path.Length == 1 ? gameObject.transform : gameObject.transform.Find(path[1]);
                if (found != null && found.gameObject.activeInHierarchy)
                    return found.gameObject;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            // An undefined tag just gives null in this stub, whereas Unity throws for a tag not
            // defined in the project.
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length == 0 ? null : found[0];
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return all.FindAll(gameObject => gameObject.tag == tag && gameObject.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        // Gets and sets the active state of the component's object.
        public bool active
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName)
        {
            gameObject.SendMessage(methodName);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            // This stub returns nothing, while Unity's StartCoroutine returns a Coroutine.
            Engine.StartCoroutine(this, routine);
        }

        // Calls a message such as Update; an exception is printed, as Unity logs it, and play goes on.
        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || destroyed)
                return;
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + GetType().Name + "." + methodName + ")");
            }
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
        }

        // A child's name or path "a/b", inactive children too.
        public Transform Find(string name)
        {
            Transform found = this;
            foreach (string part in name.Split('/'))
            {
                found = found.children.Find(child => child.name == part);
                if ((object)found == null)
                    return null;
            }
            return found;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }
    }

    public class Collider : Component
    {
    }

    public class Camera : Behaviour
    {
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Font : Object
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    // What the example calls to play the engine's part: load a scene, feed input, run frames.
    public static class Engine
    {
        private const float FRAME = 1f / 60f;

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float until;
        }

        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<string> drawn = new List<string>();
        private static string pressed;
        private static int frames;

        // Set by Application.Quit: the example ends after this frame.
        public static bool quit;

        // The texts that the GUI drew in the last frame.
        public static string[] shown { get { return drawn.ToArray(); } }

        // Once the scene is made: the Awake of every active script.
        public static void Load()
        {
            Awake(0);
        }

        internal static void Awake(int first)
        {
            foreach (GameObject gameObject in GameObject.all.GetRange(first, GameObject.all.Count - first))
                if (!gameObject.destroyed && gameObject.activeInHierarchy)
                    gameObject.SendMessage("Awake");
        }

        // Destroys the scene, so that a new one can be made in the same process.
        public static void Unload()
        {
            foreach (GameObject root in Roots())
                Object.Destroy(root);
            routines.Clear();
            frames = 0;
            Time.time = 0;
            quit = false;
        }

        public static GameObject[] Roots()
        {
            return GameObject.all.FindAll(gameObject => gameObject.transform.parent == null).ToArray();
        }

        public static void Press(KeyCode key)
        {
            Input.keys.Add(key);
        }

        public static void Touch(float x, float y)
        {
            Input.fingers.Add(new Touch { position = new Vector2(x, y) });
        }

        public static void Click(string text)
        {
            pressed = text;
        }

        // One frame, in Unity's order: Start before a script's first Update, Update, the coroutines,
        // OnPreRender and OnPostRender where a Camera is enabled, OnGUI.
        public static void Frame()
        {
            frames++;
            Time.time = frames * FRAME;
            Time.deltaTime = FRAME;
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && Live(script))
                {
                    script.started = true;
                    script.Call("Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
                if (Live(script))
                    script.Call("Update");
            foreach (Routine routine in routines.ToArray())
            {
                // Here a coroutine ends only when its owner is destroyed, while Unity also stops
                // it when the owner's object is deactivated.
                if (routine.owner.destroyed)
                    routines.Remove(routine);
                else if (Time.time >= routine.until - 0.001f)    // frames are 1/60 s: allow for float rounding
                    Step(routine);
            }
            foreach (MonoBehaviour script in Scripts())
            {
                Camera camera = script.GetComponent<Camera>();
                if (camera != null && camera.enabled)
                {
                    script.Call("OnPreRender");
                    script.Call("OnPostRender");
                }
            }
            drawn.Clear();
            foreach (MonoBehaviour script in Scripts())
                script.Call("OnGUI");
            Input.keys.Clear();
            Input.fingers.Clear();
            pressed = null;
        }

        private static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject gameObject in GameObject.all)
                foreach (Component component in gameObject.components)
                    if (component is MonoBehaviour && Live((MonoBehaviour)component))
                        scripts.Add((MonoBehaviour)component);
            return scripts;
        }

        private static bool Live(MonoBehaviour script)
        {
            return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        private static void Step(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.until = Time.time + (wait == null ? 0f : wait.seconds);
        }

        // A GUI call: records its text as shown, and a button is pressed in the frame in which the example clicks that text.
        internal static bool Draw(string text, bool isButton)
        {
            drawn.Add(text);
            return isButton && text == pressed;
        }
    }
}
