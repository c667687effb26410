// Stand-in for the Unity engine (UnityEngine), which can't be had here: the transform, camera,
// 2D physics, sprites and sound components that the game's scripts call. Nothing is drawn or
// heard: sprites and clips are named objects with no art, and a source only notes what it plays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// position is world, localPosition is relative to the parent: world = the parent's position +
    /// local.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>
        /// Setting the parent keeps the world position, as in Unity.
        /// </summary>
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

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void Rotate(Vector3 eulers)
        {
            rotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            rotation *= Quaternion.AngleAxis(angle, axis);
        }

        internal override Component CopyTo(GameObject owner)
        {
            throw new InvalidOperationException("a transform is made with its object");
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }

    /// <summary>
    /// The screen is the world plane: screen x and y are world x and y, and the given z is counted
    /// from the camera.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => Engine.Active().Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x, position.y, transform.position.z + position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray { origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), direction = Vector3.forward };
        }
    }

    public abstract class Collider2D : Behaviour
    {
        internal Vector2 center => transform.position;

        public abstract bool OverlapPoint(Vector2 point);

        internal abstract Vector2 ClosestPoint(Vector2 point);

        internal bool Overlaps(Collider2D other)
        {
            if (this is CircleCollider2D circle)
            {
                return (other.ClosestPoint(center) - center).magnitude < circle.radius;
            }
            if (other is CircleCollider2D)
            {
                return other.Overlaps(this);
            }
            Vector2 size = ((BoxCollider2D)this).size + ((BoxCollider2D)other).size;
            return Math.Abs(center.x - other.center.x) * 2 < size.x && Math.Abs(center.y - other.center.y) * 2 < size.y;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        public override bool OverlapPoint(Vector2 point)
        {
            return (point - center).magnitude <= radius;
        }

        internal override Vector2 ClosestPoint(Vector2 point)
        {
            Vector2 offset = point - center;
            float distance = offset.magnitude;
            return distance <= radius ? point : center + offset * (radius / distance);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override bool OverlapPoint(Vector2 point)
        {
            return Math.Abs(point.x - center.x) * 2 <= size.x && Math.Abs(point.y - center.y) * 2 <= size.y;
        }

        internal override Vector2 ClosestPoint(Vector2 point)
        {
            return new Vector2(Math.Clamp(point.x, center.x - size.x / 2, center.x + size.x / 2), Math.Clamp(point.y, center.y - size.y / 2, center.y + size.y / 2));
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    /// <summary>
    /// Every collider is a trigger: after each FixedUpdate, pairs that begin or stop overlapping send
    /// OnTriggerEnter2D / OnTriggerExit2D to the behaviours of both objects.
    /// </summary>
    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders()
        {
            return Engine.Active().SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
        }

        /// <summary>
        /// The enabled collider under origin, the nearest to the camera first; the callers' rays
        /// all look straight into the screen.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return new RaycastHit2D { collider = Colliders().Where(c => c.OverlapPoint(origin)).OrderBy(c => c.transform.position.z).FirstOrDefault() };
        }

        internal static void Step()
        {
            List<Collider2D> colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (!ReferenceEquals(colliders[i].gameObject, colliders[j].gameObject) && colliders[i].Overlaps(colliders[j]))
                    {
                        now.Add(colliders[i].id < colliders[j].id ? (colliders[i], colliders[j]) : (colliders[j], colliders[i]));
                    }
                }
            }
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
            {
                Tell(pair.Item1, pair.Item2, "OnTriggerEnter2D");
                Tell(pair.Item2, pair.Item1, "OnTriggerEnter2D");
            }
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
            {
                Tell(pair.Item1, pair.Item2, "OnTriggerExit2D");
                Tell(pair.Item2, pair.Item1, "OnTriggerExit2D");
            }
            touching = now;
        }

        static void Tell(Collider2D to, Collider2D other, string message)
        {
            foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    Engine.Send(behaviour, message, other);
                }
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    /// <summary>
    /// Plays nothing: lastPlayed notes the clip that Play or PlayOneShot last gave the speaker. With
    /// playOnAwake (on by default, as in the engine) the clip plays each time the source is enabled.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool mute;
        public bool playOnAwake = true;
        public AudioClip clip;
        public AudioClip lastPlayed;

        public bool isPlaying { get; private set; }

        void OnEnable()
        {
            if (playOnAwake && clip != null)
            {
                Play();
            }
        }

        public void Play()
        {
            isPlaying = true;
            lastPlayed = clip;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            lastPlayed = clip;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    /// <summary>
    /// The value stays within 0..1, as the engine's slider keeps it.
    /// </summary>
    public class Slider : Behaviour
    {
        float current;

        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0, 1);
        }
    }
}

// Only so that the scripts' usings resolve.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
    }
}
