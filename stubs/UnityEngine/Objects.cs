// Stand-in for the Unity engine: objects, components, the scene and the frame step that calls the
// scripts. Not the engine itself, only what the game's scripts rely on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object; Instantiate copies a GameObject into the scene, Destroy takes
    /// one out of it.
    /// </summary>
    public class Object
    {
        public string name;

        internal Object Clone()
        {
            return (Object)this.MemberwiseClone();
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)(Object)(original as GameObject).Copy(position, rotation, parent);
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform.SetParent(null);
                gameObject.Remove();
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; private set; }

        /// <summary>
        /// A type deriving from Transform among the components becomes the object's transform.
        /// </summary>
        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            Type transformType = components.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
            this.transform = (Transform)this.AddComponent(transformType);
            foreach (Type type in components.Where(t => t != transformType))
            {
                this.AddComponent(type);
            }
            scene.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            this.activeSelf = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)this.AddComponent(typeof(T));
        }

        /// <summary>
        /// As the serializer does, a null public UnityEvent or List field gets a new empty value;
        /// then Awake is called at once.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            this.components.Add(component);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type fieldType = field.FieldType;
                bool serialized = typeof(Events.UnityEvent).IsAssignableFrom(fieldType)
                    || (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>));
                if (serialized && field.GetValue(component) == null)
                {
                    field.SetValue(component, Activator.CreateInstance(fieldType));
                }
            }
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The first object of the scene with that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(o => o.name == name);
        }

        /// <summary>
        /// Calls the method of that name, with the value, on each component that has one.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in this.components.ToArray())
            {
                Engine.Call(component, methodName, value);
            }
        }

        /// <summary>
        /// Copies the components field by field, places the copy and calls their Awake.
        /// </summary>
        internal GameObject Copy(Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject copy = new GameObject(this.name + "(Clone)");
            copy.tag = this.tag;
            copy.activeSelf = this.activeSelf;
            copy.components.Clear();
            foreach (Component component in this.components)
            {
                Component clone = (Component)component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                if (clone is Transform transform)
                {
                    copy.transform = transform;
                    transform.Place(position, rotation, parent);
                }
                else if (clone is MonoBehaviour behaviour)
                {
                    behaviour.started = false;
                }
            }
            foreach (Component component in copy.components)
            {
                Engine.Call(component, "Awake");
            }
            return copy;
        }

        internal void Remove()
        {
            scene.Remove(this);
            for (int i = 0; i < this.transform.childCount; i++)
            {
                this.transform.GetChild(i).gameObject.Remove();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public string tag
        {
            get { return this.gameObject.tag; }
            set { this.gameObject.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return this.gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// A script: the frame step calls its Start, Update and LateUpdate; Invoke calls a method of
    /// it by name after a delay.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
        }
    }

    /// <summary>
    /// World position and rotation, with a parent and children for the hierarchy; children do not
    /// move with their parent.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;

        public Quaternion rotation = Quaternion.identity;

        private Transform parentTransform;

        private List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return this.parentTransform; }
            set { this.SetParent(value); }
        }

        public int childCount
        {
            get { return this.children.Count; }
        }

        public Transform GetChild(int index)
        {
            return this.children[index];
        }

        public void SetParent(Transform parent)
        {
            this.parentTransform?.children.Remove(this);
            this.parentTransform = parent;
            parent?.children.Add(this);
        }

        public void LookAt(Transform target)
        {
            this.rotation = Quaternion.LookRotation(target.position - this.position);
        }

        internal void Place(Vector3 position, Quaternion rotation, Transform parent)
        {
            this.position = position;
            this.rotation = rotation;
            this.parentTransform = null;
            this.children = new List<Transform>();
            this.SetParent(parent);
        }
    }

    /// <summary>
    /// A UI rectangle of sizeDelta centred on its position.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        /// <summary>
        /// Bottom-left, top-left, top-right, bottom-right, in world space.
        /// </summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            float w = this.sizeDelta.x / 2f;
            float h = this.sizeDelta.y / 2f;
            fourCornersArray[0] = this.position + this.rotation * new Vector3(-w, -h);
            fourCornersArray[1] = this.position + this.rotation * new Vector3(-w, h);
            fourCornersArray[2] = this.position + this.rotation * new Vector3(w, h);
            fourCornersArray[3] = this.position + this.rotation * new Vector3(w, -h);
        }
    }

    /// <summary>
    /// The stand-in's own engine loop, in place of the player: Step runs one frame over the
    /// scene's active objects, Reset empties the scene and the clock.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes =
            new List<(MonoBehaviour behaviour, string method, float time)>();

        /// <summary>
        /// Advances Time, then calls Start once before a behaviour's first Update, Update, the
        /// Invoke calls that have come due, and LateUpdate.
        /// </summary>
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            Time.frameCount++;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Call(behaviour, "Update");
            }
            foreach (var invoke in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.behaviour.gameObject.activeInHierarchy)
                {
                    Call(invoke.behaviour, invoke.method);
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Call(behaviour, "LateUpdate");
            }
        }

        public static void Reset()
        {
            GameObject.scene.Clear();
            invokes.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.frameCount = 0;
        }

        /// <summary>
        /// The behaviours of the scene, each given only while its object is still active.
        /// </summary>
        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject gameObject in GameObject.scene.ToArray())
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (gameObject.activeInHierarchy && GameObject.scene.Contains(gameObject))
                    {
                        yield return behaviour;
                    }
                }
            }
        }

        /// <summary>
        /// Calls a method by name, public or not, when the target has one taking that many values.
        /// </summary>
        internal static void Call(object target, string method, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                if (info != null)
                {
                    info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return;
                }
            }
        }
    }
}
