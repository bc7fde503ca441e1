// Stand-in for the Unity engine: the objects and components that the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// Clones the original's GameObject at the root, every component copied with its fields onto the
        /// new GameObject, and returns the copy of the original.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Component
        {
            var source = original.gameObject;
            var clone = new GameObject(source.name);
            clone.transform.localPosition = source.transform.position;
            foreach (var component in source.components.Skip(1))
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            return (T)clone.components[source.components.IndexOf(original)];
        }
    }

    /// <summary>
    /// A named object of the scene that holds a Transform and other components.
    /// </summary>
    public class GameObject : Object
    {
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.Objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// Position in the hierarchy: the parent's position plus localPosition.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            var world = position;
            this.parent = parent;
            if (worldPositionStays) position = world;
        }
    }

    /// <summary>
    /// A component that can be switched off.
    /// </summary>
    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A script: PlayerLoop calls its Start, Update and mouse messages by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Step(routine);
        }
    }

    /// <summary>
    /// A blank placeholder image that carries only its name.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// Draws a sprite at its object.
    /// </summary>
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>
    /// A 1×1 box centred on its object.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public bool OverlapPoint(Vector2 point)
        {
            var centre = transform.position;
            return Math.Abs(point.x - centre.x) <= 0.5f && Math.Abs(point.y - centre.y) <= 0.5f;
        }
    }

    /// <summary>
    /// Mouse positions are given in world units, so the screen and the world are the same.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => PlayerLoop.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    /// <summary>
    /// Writes each trigger as a line: the stand-in's screen.
    /// </summary>
    public class Animator : Behaviour
    {
        public void SetTrigger(string trigger)
        {
            Console.WriteLine(gameObject.name + ": " + trigger);
        }
    }

    /// <summary>
    /// Writes each sound played as a line: the stand-in's speaker.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Console.WriteLine("Sound: " + gameObject.name);
        }
    }

    /// <summary>
    /// A UI element's anchors.
    /// </summary>
    public class RectTransform : Component
    {
        public Vector2 anchorMin;
        public Vector2 anchorMax;
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// A UI label.
    /// </summary>
    public class Text : Behaviour
    {
        public string text;
    }

    /// <summary>
    /// A UI image that can be partly filled.
    /// </summary>
    public class Image : Behaviour
    {
        public float fillAmount;
    }
}
