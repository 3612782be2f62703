// Stand-in for UnityEngine.Time (Unity engine, not available here): simulated clock advanced by StandIn.RunFrame.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            // No time scale or maximum-delta cap applies, unlike Unity, so scaled time always
            // equals unscaled time.
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt;
            time += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0f;
            frameCount = 0;
        }
    }
}
