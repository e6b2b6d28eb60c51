using System;

namespace UnityEngine
{
    // Stand-in for UnityEngine.SerializeField: Instantiate copies the fields that carry it.
    public class SerializeField : Attribute
    {
    }
}
