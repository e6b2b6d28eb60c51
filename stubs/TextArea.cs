using System;

namespace UnityEngine
{
    // Stand-in for UnityEngine.TextArea, an inspector hint.
    public class TextArea : Attribute
    {
    }
}
