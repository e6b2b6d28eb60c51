/*
 * Unlike Unity's Random, this stub has no InitState for seeding.
 */
namespace UnityEngine
{
    // Stand-in for UnityEngine.Random.
    public static class Random
    {
        private static readonly System.Random random = new();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }
}
