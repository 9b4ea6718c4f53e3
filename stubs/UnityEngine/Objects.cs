// A plain stand-in for the Unity engine: objects, components, transforms and scripts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // Copies a GameObject with a copy of each of its components, field values kept; the copy is active.
        public static T Instantiate<T>(T original) where T : Object
        {
            // Here only a GameObject can be copied, and the clone is active even when the original
            // is not, unlike Unity, which keeps the original's active state.
            GameObject source = original as GameObject, copy = new GameObject(source.name + "(Clone)");
            copy.components.Clear();
            foreach (Component component in source.components)
                copy.components.Add(component.CopyTo(copy));
            return copy as T;
        }

        /// <summary>
        /// Removes at once, and only a GameObject, unlike Unity, which also destroys components and
        /// waits until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) => PlayerLoop.scene.Remove(obj as GameObject);
    }

    public enum PrimitiveType { Sphere }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            PlayerLoop.scene.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject primitive = new GameObject(type.ToString());
            primitive.AddComponent<SphereCollider>();
            primitive.AddComponent<Renderer>();
            return primitive;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = new Quaternion(0, 0, 0, 1);
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// The coroutine keeps running after its object is deactivated or destroyed, unlike Unity,
        /// which stops it then.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(routine);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
