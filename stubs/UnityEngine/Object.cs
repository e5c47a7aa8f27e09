// Stand-in for the Unity engine: objects, their copies and their destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Copies a GameObject, or a component's GameObject, with every object under it and all their
        /// components' fields. References into the copied objects point at the copies; arrays and lists
        /// are copied. Returns the copy of original.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject root = original as GameObject ?? (original as Component).gameObject;
            var copies = new Dictionary<Object, Object>();
            foreach (GameObject g in GameObject.all.Where(g => g.transform.IsUnder(root.transform)).ToList())
            {
                copies[g] = (Object)g.MemberwiseClone();
                foreach (Component c in g.components)
                {
                    copies[c] = (Object)c.MemberwiseClone();
                }
            }
            foreach (Object copy in copies.Values)
            {
                for (Type t = copy.GetType(); t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(copy, Remap(field.GetValue(copy), copies));
                    }
                }
                if (copy is MonoBehaviour behaviour)
                {
                    behaviour.stage = 0;
                }
                if (copy is GameObject g)
                {
                    GameObject.all.Add(g);
                }
            }
            GameObject rootCopy = (GameObject)copies[root];
            rootCopy.name = root.name + "(Clone)";
            rootCopy.transform.parentTransform = null;
            rootCopy.transform.position = position;
            rootCopy.transform.rotation = rotation;
            return (T)copies[original];
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o && copies.TryGetValue(o, out Object copy))
            {
                return copy;
            }
            if (value is Array array)
            {
                Array result = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                {
                    result.SetValue(Remap(array.GetValue(i), copies), i);
                }
                return result;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList result = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    result.Add(Remap(item, copies));
                }
                return result;
            }
            return value;
        }

        /// <summary>
        /// Destroys the object at the end of the frame, or once t seconds have passed.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.destroys.Add((obj, Time.time + t));
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }
    }
}
