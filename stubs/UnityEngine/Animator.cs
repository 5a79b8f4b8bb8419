// Part of the stand-in for the Unity engine: Animator keeping the parameters and the state set on
// it. A trigger names a state: SetTrigger makes the state with that hash current from
// normalizedTime 0, which then grows by one per second of game time (every state lasts 1 s).
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public struct AnimatorStateInfo
    {
        internal int m_ShortNameHash;
        internal float m_NormalizedTime;

        public int shortNameHash { get { return m_ShortNameHash; } }

        public float normalizedTime { get { return m_NormalizedTime; } }
    }

    public sealed class Animator : Behaviour
    {
        internal RuntimeAnimatorController m_Controller;
        [System.NonSerialized] internal int m_StateHash;
        [System.NonSerialized] internal float m_StateTime;
        [System.NonSerialized] internal Dictionary<int, object> m_Parameters = new Dictionary<int, object>();

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; }
        }

        public bool isInitialized { get { return true; } }

        // A stable hash of the name (CRC-32), the same for every run.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return (int)~crc;
        }

        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }

        public void SetTrigger(int id)
        {
            m_Parameters[id] = true;
            m_StateHash = id;
            m_StateTime = 0f;
        }

        public void SetBool(string name, bool value) { m_Parameters[StringToHash(name)] = value; }

        public void SetBool(int id, bool value) { m_Parameters[id] = value; }

        public void SetInteger(string name, int value) { m_Parameters[StringToHash(name)] = value; }

        public void SetInteger(int id, int value) { m_Parameters[id] = value; }

        public void SetFloat(string name, float value) { m_Parameters[StringToHash(name)] = value; }

        public void SetFloat(int id, float value) { m_Parameters[id] = value; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info;
            info.m_ShortNameHash = m_StateHash;
            info.m_NormalizedTime = m_StateTime;
            return info;
        }

        // Once a frame, after Update: the current state of every enabled animator of an active
        // object moves on.
        internal static void AdvanceAll()
        {
            foreach (Animator a in Object.FindObjectsOfType<Animator>())
            {
                if (a.m_Enabled) a.m_StateTime += Time.deltaTime;
            }
        }
    }
}
