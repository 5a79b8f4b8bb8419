// Part of the stand-in for the Unity engine: Time, advanced by the frame loop.
namespace UnityEngine
{
    public static class Time
    {
        // Kept in double so long runs do not drift; the API hands out floats as the engine does.
        internal static double s_Time;
        internal static double s_Unscaled;
        internal static float s_DeltaTime;
        internal static float s_UnscaledDeltaTime;
        internal static float s_TimeScale = 1f;
        internal static float s_FixedDeltaTime = 0.02f;
        internal static int s_FrameCount;

        public static float time { get { return (float)s_Time; } }

        public static float deltaTime { get { return s_DeltaTime; } }

        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }

        public static float realtimeSinceStartup { get { return (float)s_Unscaled; } }

        // One FixedUpdate runs per frame, so its step is the frame's scaled step.
        public static float fixedDeltaTime { get { return s_FixedDeltaTime; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        public static int frameCount { get { return s_FrameCount; } }

        internal static void Advance(float frameSeconds)
        {
            s_UnscaledDeltaTime = frameSeconds;
            s_DeltaTime = frameSeconds * s_TimeScale;
            s_Time += s_DeltaTime;
            s_Unscaled += frameSeconds;
            s_FixedDeltaTime = s_DeltaTime;
            s_FrameCount++;
        }

        internal static void Reset()
        {
            s_Time = 0;
            s_Unscaled = 0;
            s_DeltaTime = 0f;
            s_UnscaledDeltaTime = 0f;
            s_TimeScale = 1f;
            s_FixedDeltaTime = 0.02f;
            s_FrameCount = 0;
        }
    }
}
