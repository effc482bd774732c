// Stand-in for the Unity engine: UnityEngine.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random sRandom = new System.Random();

        public static float Range(float minInclusive, float maxInclusive)
        {
            // Never reaches maxInclusive, since NextDouble stays below 1; Unity's float Range
            // includes it.
            return minInclusive + (float)sRandom.NextDouble() * (maxInclusive - minInclusive);
        }
    }
}
