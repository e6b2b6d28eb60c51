/*
 * Unlike Unity's Mathf, this stub has only Sqrt.
 */
using System;

namespace UnityEngine
{
    // Stand-in for UnityEngine.Mathf.
    public static class Mathf
    {
        public static float Sqrt(float f)
        {
            return (float)Math.Sqrt(f);
        }
    }
}
