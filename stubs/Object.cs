using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // Stand-in for UnityEngine.Object: names, Instantiate copying a whole GameObject as Unity's serializer does,
    // Destroy, and finding the live objects of the scene loaded last.
    public class Object
    {
        private const BindingFlags InstanceFields =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var clones = new Dictionary<Object, Object>();
            // Every clone keeps its source's name, whereas Unity's Instantiate adds a (Clone)
            // suffix to the root.
            GameObject clone = CloneHierarchy(source, clones);
            foreach (KeyValuePair<Object, Object> pair in clones)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, clones);
                }
            }

            clone.transform.parent = parent;
            foreach (Object copy in clones.Values)
            {
                PlayerLoop.Awake(copy as MonoBehaviour);
            }

            return (T)clones[original];
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject is accepted: a component throws InvalidCastException here, whereas
            // Unity's Destroy removes just that component.
            var gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            PlayerLoop.Forget(gameObject);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return PlayerLoop.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        private static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> clones)
        {
            var clone = new GameObject(source.name);
            clone.SetActive(source.activeSelf);
            clones[source] = clone;
            clones[source.transform] = clone.transform;
            foreach (Component component in source.components.Where(c => c != source.transform))
            {
                clones[component] = clone.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            }

            foreach (Transform child in source.transform.children)
            {
                CloneHierarchy(child.gameObject, clones).transform.parent = clone.transform;
            }

            return clone;
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> clones)
        {
            for (Type type = source.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(InstanceFields).Where(IsSerialized))
                {
                    field.SetValue(target, CopyValue(field.GetValue(source), clones));
                }
            }
        }

        private static bool IsSerialized(FieldInfo field)
        {
            Type type = field.FieldType;
            bool serializable = type.IsValueType || type.IsArray || typeof(Object).IsAssignableFrom(type) ||
                                type.IsDefined(typeof(SerializableAttribute), false);
            bool shown = field.IsPublic && !field.IsDefined(typeof(NonSerializedAttribute));
            // Readonly fields pass this check and get copied, whereas Unity's serializer skips
            // them.
            return serializable && !typeof(Delegate).IsAssignableFrom(type) &&
                   (shown || field.IsDefined(typeof(SerializeField)));
        }

        private static object CopyValue(object value, Dictionary<Object, Object> clones)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object obj:
                    return clones.TryGetValue(obj, out Object clone) ? clone : obj;
                case string or ValueType:
                    return value;
                case Array array:
                    Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(CopyValue(array.GetValue(i), clones), i);
                    }

                    return arrayCopy;
                case IList list:
                    var listCopy = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list)
                    {
                        listCopy.Add(CopyValue(item, clones));
                    }

                    return listCopy;
                default:
                    object copy = Activator.CreateInstance(value.GetType(), true);
                    CopyFields(value, copy, clones);
                    return copy;
            }
        }
    }
}
