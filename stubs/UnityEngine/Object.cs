// Stand-in for the Unity engine's UnityEngine.Object: names, destroyed-equals-null, Instantiate, Destroy
// and FindObjectsOfType over the stand-in scene kept by Host.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal Object CopyFields()
        {
            return (Object)MemberwiseClone();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            var component = original as Component;
            var clone = Host.Clone(component != null ? component.gameObject : (GameObject)(Object)original);
            // An original that is neither a Component nor a GameObject fails the cast above,
            // unlike Unity, whose Instantiate copies any Object.
            return (T)(component != null ? clone.GetComponent(component.GetType()) : (Object)clone);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var clone = Instantiate(original);
            var transform = clone is Component c ? c.transform : ((GameObject)(Object)clone).transform;
            transform.position = position;
            transform.rotation = rotation;
            return clone;
        }

        public static void Destroy(Object obj, float delay = 0f)
        {
            Host.destroyQueue.Add((obj, delay));
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            var found = new List<T>();
            foreach (var g in Host.objects)
                if (g.activeInHierarchy)
                    foreach (var c in g.components)
                        if (c is T t)
                            found.Add(t);
            return found.ToArray();
        }
    }
}
