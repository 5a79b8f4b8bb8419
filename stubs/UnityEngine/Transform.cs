// Part of the stand-in for the Unity engine: Transform (parent and children, plain position,
// rotation and scale values; world values follow the parent chain, scale is not applied to
// positions).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();

        internal Vector3 m_LocalPosition = Vector3.zero;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;

        internal Transform() { }

        // ---- hierarchy ----

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (m_Destroyed || ReferenceEquals(m_Parent, parent)) return;
            for (Transform t = parent; (object)t != null; t = t.m_Parent)
            {
                if (ReferenceEquals(t, this)) return;
            }
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            if ((object)m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = parent;
            if ((object)parent != null) parent.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = worldPos;
                rotation = worldRot;
            }
            if ((object)parent != null && parent.m_GameObject.m_Scene != m_GameObject.m_Scene)
            {
                Runtime.SetMembership(m_GameObject, parent.m_GameObject.m_Scene);
            }
            else
            {
                Runtime.RefreshActivation(m_GameObject);
            }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while ((object)t.m_Parent != null) t = t.m_Parent;
                return t;
            }
        }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.m_Children)
                {
                    if (child.m_GameObject.m_Name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if ((object)next == null) return null;
                current = next;
            }
            return current;
        }

        [Obsolete("FindChild has been deprecated. Use Find instead")]
        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < m_Children.Count; i++)
            {
                yield return m_Children[i];
            }
        }

        // ---- values ----

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 position
        {
            get
            {
                if ((object)m_Parent == null) return m_LocalPosition;
                // World position here is the parent's world position plus its rotated local
                // offset, with the parents' scale left out; in Unity a scaled parent also scales
                // the child's offset, so under a parent scaled by 2 the engine would place the
                // child twice as far from it.
                return m_Parent.position + m_Parent.rotation * m_LocalPosition;
            }
            set
            {
                if ((object)m_Parent == null) m_LocalPosition = value;
                else m_LocalPosition = Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position);
            }
        }

        public Quaternion rotation
        {
            get
            {
                if ((object)m_Parent == null) return m_LocalRotation;
                return m_Parent.rotation * m_LocalRotation;
            }
            set
            {
                if ((object)m_Parent == null) m_LocalRotation = value;
                else m_LocalRotation = Quaternion.Inverse(m_Parent.rotation) * value;
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude < 1e-10f) return;
            rotation = Quaternion.LookRotation(dir, Vector3.up);
        }
    }
}
