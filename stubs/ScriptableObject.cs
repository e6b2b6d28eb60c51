namespace UnityEngine
{
    // Stand-in for UnityEngine.ScriptableObject, an asset outside any scene.
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }
}
