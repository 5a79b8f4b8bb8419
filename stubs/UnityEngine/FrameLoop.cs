// Part of the stand-in for the Unity engine: the player loop, driven by the start program and the
// tests instead of a render loop.
using System;

namespace UnityEngine
{
    public static class FrameLoop
    {
        static float s_FrameSeconds = 0.02f;

        // Unscaled length of one frame.
        public static float FrameSeconds
        {
            get { return s_FrameSeconds; }
            set { s_FrameSeconds = value; }
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        // Runs frames until Time.time has advanced by gameSeconds; while timeScale is 0 it counts
        // the frames that span would take at scale 1.
        public static void RunFor(float gameSeconds)
        {
            double target = Time.s_Time + gameSeconds;
            int frameBudget = (int)Math.Ceiling(gameSeconds / s_FrameSeconds - 1e-6);
            int frames = 0;
            while (true)
            {
                if (Time.s_TimeScale > 0f)
                {
                    if (Time.s_Time >= target - 1e-6) break;
                }
                else if (frames >= frameBudget)
                {
                    break;
                }
                RunFrame();
                frames++;
            }
        }

        static void RunFrame()
        {
            Time.Advance(s_FrameSeconds);
            SceneManagement.SceneManager.ProcessPendingLoads();
            Runtime.RunPendingStarts();
            if (Time.s_DeltaTime > 0f)
            {
                Runtime.CallEach("FixedUpdate");
                Physics.MoveBodies();
                Physics.CheckTriggers();
            }
            Runtime.RunPendingStarts();
            Runtime.CallEach("Update");
            Coroutines.Resume(Coroutine.Wait.NextFrame);
            Invokes.Run();
            Animator.AdvanceAll();
            Runtime.CallEach("LateUpdate");
            Coroutines.Resume(Coroutine.Wait.EndOfFrame);
            Runtime.ProcessDestroys();
        }

        // Ends every object without running a frame (OnDisable/OnDestroy only) and starts again
        // from time 0 with an empty scene, no sceneLoaded subscribers and PlayerPrefs read anew.
        public static void Reset()
        {
            Runtime.ResetAll();
            Coroutines.Clear();
            Invokes.Clear();
            Physics.Reset();
            Resources.Reset();
            SceneManagement.SceneManager.Reset();
            PlayerPrefs.DropCache();
            Time.Reset();
        }

        // OnApplicationPause(paused) to every behaviour of an active object.
        public static void SendApplicationPause(bool paused)
        {
            foreach (MonoBehaviour mb in Runtime.BehavioursSnapshot())
            {
                if (!mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) Messages.Call(mb, "OnApplicationPause", paused);
            }
        }

        // OnApplicationQuit to every behaviour, then PlayerPrefs.Save().
        public static void SendApplicationQuit()
        {
            foreach (MonoBehaviour mb in Runtime.BehavioursSnapshot())
            {
                if (!mb.m_Destroyed) Messages.Call(mb, "OnApplicationQuit");
            }
            PlayerPrefs.Save();
        }
    }
}
