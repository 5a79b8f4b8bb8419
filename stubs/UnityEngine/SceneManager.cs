// Part of the stand-in for the Unity engine: scenes (SceneManager, Scene, AsyncOperation).
// Scene contents are not here: loading a scene ends the objects of the current one (those under
// DontDestroyOnLoad stay) and raises sceneLoaded.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;
        internal float m_Progress;

        public bool isDone { get { return m_IsDone; } }

        public float progress { get { return m_Progress; } }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        internal int m_Handle;
        internal string m_Name;

        public string name { get { return m_Name; } }
    }

    public static class SceneManager
    {
        sealed class PendingLoad
        {
            public string name;
            public AsyncOperation operation;
        }

        static int s_NextHandle = 1;
        static Scene s_Active = MakeScene("Main");
        static readonly List<PendingLoad> s_Pending = new List<PendingLoad>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static int ActiveHandle { get { return s_Active.m_Handle; } }

        // Build index 0 is "Main", index n "Scene"+n.
        static string NameOf(int index) { return index == 0 ? "Main" : "Scene" + index; }

        static Scene MakeScene(string name)
        {
            Scene s;
            s.m_Handle = s_NextHandle++;
            s.m_Name = name;
            return s;
        }

        public static Scene GetActiveScene() { return s_Active; }

        public static void LoadScene(int sceneBuildIndex) { Queue(NameOf(sceneBuildIndex)); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return Queue(sceneName); }

        // The load happens at the start of the next frame, as the engine's does.
        static AsyncOperation Queue(string name)
        {
            PendingLoad p = new PendingLoad();
            p.name = name;
            p.operation = new AsyncOperation();
            s_Pending.Add(p);
            return p.operation;
        }

        internal static void ProcessPendingLoads()
        {
            while (s_Pending.Count > 0)
            {
                PendingLoad p = s_Pending[0];
                s_Pending.RemoveAt(0);
                Runtime.EndSceneObjects(false);
                s_Active = MakeScene(p.name);
                // Progress goes from 0 straight to 1 once the load is done, whereas the engine's
                // asynchronous scene load reports values in between while it loads.
                p.operation.m_Progress = 1f;
                p.operation.m_IsDone = true;
                UnityAction<Scene, LoadSceneMode> handlers = sceneLoaded;
                if (handlers == null) continue;
                foreach (Delegate d in handlers.GetInvocationList())
                {
                    try
                    {
                        ((UnityAction<Scene, LoadSceneMode>)d)(s_Active, LoadSceneMode.Single);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        internal static void Reset()
        {
            sceneLoaded = null;
            s_Pending.Clear();
            s_Active = MakeScene("Main");
        }
    }
}
