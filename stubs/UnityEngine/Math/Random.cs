// Stand-in for UnityEngine.Random (Unity engine, not available here): seeded pseudo-random numbers.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Rng = new System.Random();

        // StandIn.Reset starts each run from the same sequence, so a run does not depend on the clock.
        internal static void Reset() => s_Rng = new System.Random(0);

        public static float value => (float)s_Rng.NextDouble();

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        public static int Range(int minInclusive, int maxExclusive) => maxExclusive > minInclusive ? s_Rng.Next(minInclusive, maxExclusive) : minInclusive;

        public static Vector3 onUnitSphere
        {
            get
            {
                // Marsaglia: uniform z and angle give a uniform point on the sphere.
                float z = Range(-1f, 1f), a = Range(0f, 2f * Mathf.PI), r = Mathf.Sqrt(1f - z * z);
                return new Vector3(r * Mathf.Cos(a), r * Mathf.Sin(a), z);
            }
        }

    }
}
