// A plain stand-in for the Unity engine: the scene's objects and components, with only what the game's
// scripts call and what the example needs to build and walk a scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        // Every object made, in the order it was made: the scene.
        public static readonly List<GameObject> all = new List<GameObject>();

        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public string name;
        public string tag;
        public bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            all.Add(this);
        }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public static GameObject Find(string name)
        {
            return all.Find(go => go.active && go.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Inactive objects are returned too and an undefined tag gives an empty array, while
            // Unity returns only active objects and throws for a tag that is not defined.
            return all.FindAll(go => go.tag == tag).ToArray();
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            // The serializer never leaves a public GUIStyle null.
            foreach (FieldInfo field in type.GetFields())
                if (field.FieldType == typeof(GUIStyle))
                    field.SetValue(component, new GUIStyle());
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public Camera camera { get { return gameObject.GetComponent<Camera>(); } }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class MonoBehaviour : Component { }

    public class Camera : Component { }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Quaternion localRotation = Quaternion.identity;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class AudioClip
    {
        public string name;
    }

    public class Texture
    {
        public string name;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The attribute does nothing here; Unity adds the required component when a script
        /// carrying it is added.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
