// Stand-in for Unity's engine (UnityEngine): the object model the game's scripts use, run by
// EngineHost instead of the Unity player. Only the members the scripts call, and the ones the
// example needs to build a scene (new GameObject, AddComponent, transform.parent).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null and reads as false.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && !this;
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object =>
            EngineHost.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        /// <summary>
        /// This stub makes an empty object with only a Transform, unlike Unity, which copies the
        /// original's components and children.
        /// </summary>
        public static Object Instantiate(Object original) => new GameObject(original.name + "(Clone)");

        public static void Destroy(Object obj)
        {
            // This stub makes the object read as null at once, unlike Unity, where destruction
            // waits until after the current Update loop.
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                foreach (Component c in g.components) c.destroyed = true;
                foreach (Transform child in g.transform.children.ToList()) Destroy(child.gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene) EngineHost.Objects.Add(this);
        }

        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// This stub only sets the flag: no OnEnable runs, and Awake waits for the next frame,
        /// unlike Unity, which calls them during SetActive.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // In this stub Awake runs only at the next frame, unlike Unity, which calls it inside
            // AddComponent on an active object.
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => EngineHost.Objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => EngineHost.Schedule(this, methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineHost.Schedule(this, methodName, time, repeatRate);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 angles;

        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Kept between 0 and 360 on each axis, as Unity reports them.
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation { get => new Quaternion { eulerAngles = angles }; set => eulerAngles = value.eulerAngles; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        public void Rotate(Vector3 eulers) => eulerAngles = new Vector3(angles.x + eulers.x, angles.y + eulers.y, angles.z + eulers.z);

        static float Wrap(float a) => (a % 360 + 360) % 360;
    }
}
