// Stand-in for the Unity engine (not Unity's code): the objects and components the scripts in src/
// call, with only the members they use. Every GameObject carries one of each built-in part, so it
// can be shown, filmed, animated, heard and touched; scripts are added with AddComponent.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A new object in the scene with copies of the original's components and their field values.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            foreach (var component in source.components)
            {
                var clone = (Component)component.MemberwiseClone();
                if (clone is MonoBehaviour script) script.started = false;
                copy.Attach(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Say(copy.name + " appears");
            return Host.Add(copy);
        }

        /// <summary>Takes the object out of the scene at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Host.doomed.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            foreach (var part in new Component[] { new Transform(), new Renderer(), new Camera(), new Animation(), new AudioSource(), new Collider() })
                Attach(part);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        T Get<T>() { return components.OfType<T>().First(); }
        public Transform transform { get { return Get<Transform>(); } }
        public Renderer renderer { get { return Get<Renderer>(); } }
        public Camera camera { get { return Get<Camera>(); } }
        public Animation animation { get { return Get<Animation>(); } }
        public AudioSource audio { get { return Get<AudioSource>(); } }
        public Collider collider { get { return Get<Collider>(); } }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Camera camera { get { return gameObject.camera; } }
        public Animation animation { get { return gameObject.animation; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Camera : Component
    {
        public bool active = true;

        /// <summary>The camera of the first object in the scene tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return Host.scene.FirstOrDefault(o => o.tag == "MainCamera")?.camera; }
        }

        /// <summary>With no geometry a ray carries nothing: Physics.Raycast asks the host what was clicked.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray();
        }
    }

    public class Collider : Component { }

    /// <summary>Plays nothing for real: each call is written to the host's log.</summary>
    public class Animation : Component
    {
        public void Play(string animation)
        {
            Host.Say(gameObject.name + " plays " + animation);
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            Host.Say(gameObject.name + " takes clip " + clip.name + " as " + newName);
        }
    }

    /// <summary>Plays nothing for real: each sound is written to the host's log.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Host.Say(gameObject.name + " sounds " + clip?.name);
        }

        /// <summary>Plays the clip on a new source at the position, which no Destroy of the caller cuts off.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var shot = new GameObject("One shot audio");
            shot.transform.position = position;
            shot.audio.PlayOneShot(clip);
        }
    }

    public class AudioClip : Object { }

    public class AnimationClip : Object { }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine up to its first yield; the host resumes it on later frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(new Host.Routine { owner = this, steps = routine });
        }

        public static void print(object message)
        {
            Host.Say(message.ToString());
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
