// Stand-in for the Unity engine (UnityEngine), which can't be had here: objects, game objects,
// components and behaviours, with only the members that the game's scripts call. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private protected static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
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
            return id;
        }

        /// <summary>
        /// Copies the object with its children and components, field values included, and wakes
        /// the copy at once.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = Copy(source, null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy);
            return original is GameObject ? copy as T : copy.GetComponent<T>();
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.active = source.active;
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                copy.components.Add(component.CopyTo(copy));
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Removes the object at the end of the frame, or t seconds later.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            Engine.destroyQueue.Add((obj, Engine.time + t));
        }

        /// <summary>
        /// This stub marks any object it is given, children included; Unity only honours
        /// DontDestroyOnLoad for root objects and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Active().SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Active().SelectMany(go => go.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;

        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Public list and array fields start empty, as the engine's serializer makes them.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            // Nothing here calls Awake or OnEnable. Unity calls both at once when a behaviour is
            // added to an active object.
            T component = new T { gameObject = this };
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(component) == null))
            {
                if (field.FieldType.IsArray)
                {
                    field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
                }
                else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
                }
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Activating wakes every newly active behaviour below (Awake once, then OnEnable);
        /// deactivating stops the coroutines of the behaviours below.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy && !Engine.building)
            {
                Engine.Wake(this);
            }
            if (!value)
            {
                Engine.Sleep(this);
                Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.Active().FirstOrDefault(go => go.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CopyTo(GameObject owner)
        {
            // MemberwiseClone copies every field, private and unserialized ones included, and
            // leaves lists and arrays shared with the original. Unity's Instantiate copies only
            // serialized fields and gives the copy its own lists.
            Component copy = (Component)MemberwiseClone();
            copy.id = ++lastId;
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken;
        internal bool started;
        // OnEnable has run, and neither disabling nor deactivating has undone it since.
        internal bool live;

        /// <summary>
        /// Turning a behaviour back on calls its OnEnable again; turning it off stops its Update.
        /// </summary>
        public bool enabled
        {
            get => isEnabled;
            // Turning a behaviour off calls no OnDisable in this stub, while Unity calls OnDisable
            // whenever an enabled behaviour is disabled.
            set
            {
                isEnabled = value;
                live &= value;
                if (value && awoken)
                {
                    Engine.Enable(this);
                }
            }
        }

        internal override Component CopyTo(GameObject owner)
        {
            Behaviour copy = (Behaviour)base.CopyTo(owner);
            copy.awoken = false;
            copy.started = false;
            copy.live = false;
            return copy;
        }
    }

    public class Coroutine
    {
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Starts the named coroutine, private ones too; it runs at once up to its first yield.
        /// </summary>
        public Coroutine StartCoroutine(string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started because " + name + " is inactive");
                return null;
            }
            var routine = new Engine.Routine { owner = this, body = (System.Collections.IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null) };
            Engine.routines.Add(routine);
            Engine.Step(routine);
            return new Coroutine();
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
