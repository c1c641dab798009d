// A plain stand-in for Unity's objects, components and transforms (UnityEngine), written from this project's calls.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the whole hierarchy with its components; references into the original point into the copy.
        public static T Instantiate<T>(T original) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = CopyHierarchy(source, null, copies);
            copy.name = source.name + "(Clone)";
            foreach (Object clone in copies.Values)
            {
                for (System.Type type = clone.GetType(); type != null; type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(clone) is Object target && copies.TryGetValue(target, out Object match))
                        {
                            field.SetValue(clone, match);
                        }
                    }
                }
            }
            PlayerLoop.AddToScene(copy);
            return (T)copies[original];
        }

        static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = (GameObject)source.MemberwiseClone();
            copies[source] = copy;
            copy.isInScene = false;
            copy.components = new List<Component>();
            foreach (Component component in source.components)
            {
                // Every field, public or private, is copied as it stands, so a list or other plain
                // object is shared with the original. Unity copies only serialized fields, giving
                // separate copies, and leaves other fields at their initial values.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.ResetCopy();
                copy.components.Add(clone);
                copies[component] = clone;
            }
            copy.transform = (Transform)copies[source.transform];
            copy.transform.parentTransform = parent;
            copy.transform.children = new List<Transform>();
            parent?.children.Add(copy.transform);
            foreach (Transform child in source.transform.children)
            {
                CopyHierarchy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is taken as a tag here; Unity throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal bool isInScene;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            if (component is Transform newTransform)
            {
                // A RectTransform takes the place of the plain Transform, keeping its place in the hierarchy.
                if (transform != null)
                {
                    newTransform.parentTransform = transform.parentTransform;
                    newTransform.children = transform.children;
                    components.Remove(transform);
                }
                transform = newTransform;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        internal IEnumerable<Component> GetComponentsInHierarchy() =>
            components.Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInHierarchy()));

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (isInScene && wasActive != activeInHierarchy)
            {
                PlayerLoop.ActivationChanged(this, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual void ResetCopy()
        {
        }
    }

    // Positions and rotations follow the hierarchy; scale is kept but does not enter the math.
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent => parentTransform;
        public Transform root => parentTransform == null ? this : parentTransform.root;

        /// <summary>
        /// Local position and rotation are kept, so the world pose changes with the new parent.
        /// Unity's one-argument SetParent keeps the world pose and changes the local one instead.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    EnabledChanged();
                }
            }
        }

        internal virtual void EnabledChanged()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool isAwake;
        internal bool isStarted;

        internal override void ResetCopy()
        {
            isAwake = false;
            isStarted = false;
        }

        internal override void EnabledChanged()
        {
            if (isAwake && gameObject.isInScene && gameObject.activeInHierarchy)
            {
                PlayerLoop.Call(this, enabled ? "OnEnable" : "OnDisable");
            }
        }

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            PlayerLoop.Resume(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            PlayerLoop.StopCoroutines(this);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
    }

    public class WaitForEndOfFrame
    {
    }
}
