using System;

namespace UnityEngine.Serialization
{
    // Stand-in for UnityEngine.Serialization.FormerlySerializedAs, a field's old name for the serializer.
    public class FormerlySerializedAs : Attribute
    {
        public FormerlySerializedAs(string oldName)
        {
        }
    }
}
