using System;

namespace UnityEngine
{
    // Stand-in for UnityEngine.CreateAssetMenu, an editor menu entry.
    public class CreateAssetMenu : Attribute
    {
        public string menuName;
        public string fileName;
    }
}
