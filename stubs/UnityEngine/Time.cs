// Stand-in for UnityEngine.Time, driven by the stand-in's frame loop, not the wall clock. Inside FixedUpdate,
// deltaTime and time are the fixed step's, as in Unity.
namespace UnityEngine
{
    public static class Time
    {
        static float frameDelta, frameTime, accumulator, fixedClock, unscaled, unscaledDelta;
        static bool inFixedStep;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;

        static Time()
        {
            StandIn.Resetting += () =>
            {
                frameDelta = frameTime = accumulator = fixedClock = unscaled = unscaledDelta = 0;
                timeScale = 1f;
                fixedDeltaTime = 0.02f;
                frameCount = 0;
            };
        }

        public static float deltaTime
        {
            get { return inFixedStep ? fixedDeltaTime : frameDelta; }
        }

        public static float time
        {
            get { return inFixedStep ? fixedClock : frameTime; }
        }

        public static float unscaledDeltaTime
        {
            get { return unscaledDelta; }
        }

        public static float realtimeSinceStartup
        {
            get { return unscaled; }
        }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDelta = dt;
            unscaled += dt;
            frameDelta = dt * timeScale;
            frameTime += frameDelta;
            accumulator += frameDelta;
        }

        /// <summary>True while another fixed step fits in the game time that has passed.</summary>
        internal static bool NextFixedStep()
        {
            if (accumulator < fixedDeltaTime - 1e-5f) return false;
            accumulator -= fixedDeltaTime;
            fixedClock += fixedDeltaTime;
            inFixedStep = true;
            return true;
        }

        internal static void EndFixedSteps()
        {
            inFixedStep = false;
        }
    }
}
