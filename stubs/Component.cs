/*
 * Unlike Unity's Component, GetComponent is the only lookup here.
 */
namespace UnityEngine
{
    // Stand-in for UnityEngine.Component.
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }
}
