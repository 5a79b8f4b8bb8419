// Part of the stand-in for the Unity engine: colliders, rigidbodies, layers and the plain
// geometric queries. No dynamics beyond a rigidbody's velocity: a non-kinematic rigidbody moves by
// it on each fixed step. Every enabled collider of an active object counts as a sphere at its
// transform position (SphereCollider radius, CapsuleCollider radius, BoxCollider half its largest
// size); trigger messages are sent once a frame when such spheres start or stop touching.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        internal bool m_Enabled = true;
        internal bool m_IsTrigger;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger
        {
            get { return m_IsTrigger; }
            set { m_IsTrigger = value; }
        }

        internal virtual float SphereRadius { get { return 0.5f; } }

        internal bool Counts
        {
            get { return !m_Destroyed && m_Enabled && m_GameObject.activeInHierarchy; }
        }
    }

    public class SphereCollider : Collider
    {
        internal float m_Radius = 0.5f;

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        internal override float SphereRadius { get { return m_Radius; } }
    }

    public class CapsuleCollider : Collider
    {
        internal float m_Radius = 0.5f;
        internal float m_Height = 2f;

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        public float height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        internal override float SphereRadius { get { return m_Radius; } }
    }

    public class BoxCollider : Collider
    {
        internal Vector3 m_Size = Vector3.one;

        internal override float SphereRadius { get { return Math.Max(Math.Abs(m_Size.x), Math.Max(Math.Abs(m_Size.y), Math.Abs(m_Size.z))) * 0.5f; } }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    // Holds its settings; the fixed step moves a non-kinematic body by its velocity (Physics.MoveBodies).
    public class Rigidbody : Component
    {
        internal bool m_UseGravity = true;
        internal bool m_IsKinematic;
        internal RigidbodyConstraints m_Constraints;
        internal Vector3 m_Velocity;

        public bool useGravity
        {
            get { return m_UseGravity; }
            set { m_UseGravity = value; }
        }

        public bool isKinematic
        {
            get { return m_IsKinematic; }
            set { m_IsKinematic = value; }
        }

        public RigidbodyConstraints constraints
        {
            get { return m_Constraints; }
            set { m_Constraints = value; }
        }

        public Vector3 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; }
        }
    }

    /// <summary>
    /// Carries only the collider. Unity's RaycastHit also gives the hit point, normal and distance,
    /// which this stub does not provide.
    /// </summary>
    public struct RaycastHit
    {
        internal Collider m_Collider;

        public Collider collider { get { return m_Collider; } }

        public Transform transform { get { return m_Collider == null ? null : m_Collider.transform; } }
    }

    public struct LayerMask
    {
        // The layers the game uses; the engine's own come first.
        static readonly string[] s_Names = new string[32];

        static LayerMask()
        {
            s_Names[0] = "Default";
            s_Names[1] = "TransparentFX";
            s_Names[2] = "Ignore Raycast";
            s_Names[4] = "Water";
            s_Names[5] = "UI";
            s_Names[8] = "Player";
            s_Names[9] = "Enemy";
            s_Names[10] = "PlayerCheck";
            s_Names[11] = "EnemyCheck";
            s_Names[12] = "Field";
            s_Names[13] = "TouchObject";
            s_Names[14] = "uiCharacter";
        }

        int m_Mask;

        public int value
        {
            get { return m_Mask; }
            set { m_Mask = value; }
        }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask mask;
            mask.m_Mask = intVal;
            return mask;
        }

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(s_Names, layerName);
        }
    }

    public static class Physics
    {
        // Pairs of colliders touching at the last check, keyed by their instance ids.
        static readonly Dictionary<(int, int), (Collider, Collider)> s_Touching = new Dictionary<(int, int), (Collider, Collider)>();

        static List<Collider> LiveColliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in Runtime.SceneObjectsSnapshot())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components)
                {
                    Collider col = c as Collider;
                    if ((object)col != null && col.Counts) list.Add(col);
                }
            }
            return list;
        }

        static bool InMask(Collider c, int layerMask)
        {
            return (layerMask & (1 << c.m_GameObject.m_Layer)) != 0;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> hits = new List<Collider>();
            foreach (Collider c in LiveColliders())
            {
                if (!InMask(c, layerMask)) continue;
                if (Vector3.Distance(position, c.transform.position) <= radius + c.SphereRadius) hits.Add(c);
            }
            return hits.ToArray();
        }

        /// <summary>
        /// A collider counts as hit when the nearest point on the segment from origin to
        /// maxDistance lies within its sphere radius. So a sphere that already contains the origin
        /// is returned, whereas Unity skips colliders the ray starts inside. A zero direction gives
        /// an empty array.
        /// </summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            Vector3 d = direction.normalized;
            if (d.sqrMagnitude < 1E-10f) return hits.ToArray();
            foreach (Collider c in LiveColliders())
            {
                if (!InMask(c, layerMask)) continue;
                Vector3 center = c.transform.position;
                float r = c.SphereRadius;
                float along = Mathf.Clamp(Vector3.Dot(center - origin, d), 0f, maxDistance);
                float off = Vector3.Distance(origin + d * along, center);
                if (off > r) continue;
                RaycastHit hit;
                hit.m_Collider = c;
                hits.Add(hit);
            }
            return hits.ToArray();
        }

        // Once a fixed step, after FixedUpdate: each non-kinematic rigidbody of an active object
        // moves its object by velocity times the step. No forces, gravity, constraints or contacts.
        internal static void MoveBodies()
        {
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            {
                if (!body.m_IsKinematic) body.transform.position += body.m_Velocity * Time.fixedDeltaTime;
            }
        }

        // Once a frame: OnTriggerEnter/OnTriggerExit(Collider) on the behaviours of both objects
        // when two colliders of different objects, one at least a trigger, start or stop touching.
        // A collider that is gone or switched off just leaves, with no message.
        internal static void CheckTriggers()
        {
            // Unlike Unity, this check needs no Rigidbody on either collider, sends no
            // OnTriggerStay, and runs from the frame loop rather than the physics step.
            List<Collider> live = LiveColliders();
            Dictionary<(int, int), (Collider, Collider)> now = new Dictionary<(int, int), (Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
            {
                Collider a = live[i];
                Vector3 pa = a.transform.position;
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider b = live[j];
                    if (ReferenceEquals(a.m_GameObject, b.m_GameObject) || (!a.m_IsTrigger && !b.m_IsTrigger)) continue;
                    float reach = a.SphereRadius + b.SphereRadius;
                    if ((pa - b.transform.position).sqrMagnitude > reach * reach) continue;
                    int ia = a.m_InstanceID, ib = b.m_InstanceID;
                    now[ia < ib ? (ia, ib) : (ib, ia)] = ia < ib ? (a, b) : (b, a);
                }
            }
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
            List<(Collider, Collider)> exited = new List<(Collider, Collider)>();
            foreach (KeyValuePair<(int, int), (Collider, Collider)> pair in now)
            {
                if (!s_Touching.ContainsKey(pair.Key)) entered.Add(pair.Value);
            }
            foreach (KeyValuePair<(int, int), (Collider, Collider)> pair in s_Touching)
            {
                if (!now.ContainsKey(pair.Key) && pair.Value.Item1.Counts && pair.Value.Item2.Counts) exited.Add(pair.Value);
            }
            s_Touching.Clear();
            foreach (KeyValuePair<(int, int), (Collider, Collider)> pair in now) s_Touching[pair.Key] = pair.Value;
            foreach ((Collider, Collider) p in entered) Send("OnTriggerEnter", p.Item1, p.Item2);
            foreach ((Collider, Collider) p in exited) Send("OnTriggerExit", p.Item1, p.Item2);
        }

        static void Send(string message, Collider a, Collider b)
        {
            SendTo(message, a, b);
            SendTo(message, b, a);
        }

        static void SendTo(string message, Collider self, Collider other)
        {
            if (!self.Counts || !other.Counts) return;
            foreach (Component c in self.m_GameObject.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null && !mb.m_Destroyed) Messages.Call(mb, message, other);
            }
        }

        internal static void Reset()
        {
            s_Touching.Clear();
        }
    }
}
