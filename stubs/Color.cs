/*
 * Unlike Unity's Color, this stub has no == operator.
 */
namespace UnityEngine
{
    // Stand-in for UnityEngine.Color.
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new(1f, 1f, 1f);
        public static Color gray => new(0.5f, 0.5f, 0.5f);
    }
}
