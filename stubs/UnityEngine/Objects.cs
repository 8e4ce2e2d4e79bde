// Stand-in for the Unity engine: objects, components, transforms and behaviours, with only the
// members that the game calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only the name, with "(Clone)" added, and the pose are copied here; Unity's Instantiate
        /// copies the components and children as well.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no behaviour has is skipped silently here, whereas Unity's SendMessage
            // logs an error when no receiver is found.
            foreach (MonoBehaviour behaviour in behaviours.ToList())
                Engine.Call(behaviour, methodName, value);
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>
    /// Positions add up along the parents; rotation and scale do not (a plain stand-in).
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Quaternion rotation { get => localRotation; set => localRotation = value; }

        public Transform GetChild(int index) => children[index];

        public Transform Find(string name) => children.Find(c => c.gameObject.name == name);

        /// <summary>
        /// This adds to the local position regardless of rotation, unlike Unity, which moves along
        /// the object's own rotated axes by default.
        /// </summary>
        public void Translate(Vector3 translation) { localPosition += translation; }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            rotation = Quaternion.Euler(-Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>
        /// Runs the named IEnumerator method at once up to its first yield; the engine resumes it.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            Routine routine = new Routine { owner = this, name = methodName, steps = (IEnumerator)Engine.Call(this, methodName) };
            Engine.routines.Add(routine);
            routine.Step();
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Routine routine in Engine.routines)
                if (routine.owner == this && routine.name == methodName)
                    routine.stopped = true;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    class Routine
    {
        public MonoBehaviour owner;
        public string name;
        public IEnumerator steps;
        public float wake;
        public bool stopped;

        public void Step()
        {
            if (stopped || Time.time < wake) return;
            if (!steps.MoveNext()) stopped = true;
            else if (steps.Current is WaitForSeconds wait) wake = Time.time + wait.seconds;
        }
    }
}
