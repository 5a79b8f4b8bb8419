// Stand-in for the EasyObjectPool object-pool asset (namespace MarchingBytes), in the form this
// project used: pools registered from code, one of them per effect of the game's effect data
// (EffectData).
using System.Collections.Generic;
using UnityEngine;

namespace MarchingBytes
{
    /// <summary>
    /// Named pools of inactive prefab instances, parented under this object.
    /// </summary>
    public class EasyObjectPool : MonoBehaviour
    {
        private class Pool
        {
            public string poolName;
            public GameObject prefab;
            public bool fixedSize;
            public Stack<GameObject> available = new Stack<GameObject>();
        }

        private Dictionary<string, Pool> _pools = new Dictionary<string, Pool>();

        /// <summary>
        /// Preloads one pool per effect prefab of the units' effect list ("Effects/" + name, _count
        /// copies).
        /// </summary>
        public void SetEffectData(Dictionary<string, EffectData> effectData)
        {
            foreach (EffectData data in effectData.Values)
            {
                AddPool(data._name, MonoSingleton<mainManager>.Instance.Load("Effects/" + data._name), data._count, false, data._name);
            }
        }

        /// <summary>
        /// Creates a pool of size instances; a name already pooled keeps its pool.
        /// </summary>
        public void AddPool(string poolName, GameObject prefab, int size, bool fixedSize, string tag)
        {
            if (_pools.ContainsKey(poolName))
            {
                return;
            }

            Pool pool = new Pool();
            pool.poolName = poolName;
            pool.prefab = prefab;
            pool.fixedSize = fixedSize;
            _pools.Add(poolName, pool);

            for (int i = 0; i < size; i++)
            {
                pool.available.Push(CreateInstance(pool));
            }
        }

        /// <summary>
        /// Enemy attack effects, registered again on every wave: only a new name makes a pool.
        /// </summary>
        public void EnemyAddPool(string poolName, GameObject prefab, int size, bool fixedSize, string tag)
        {
            AddPool(poolName, prefab, size, fixedSize, tag);
        }

        /// <summary>
        /// An inactive instance of the pool, activated at position/rotation. A pool that is not
        /// fixed size grows when empty; null when the pool is unknown or exhausted.
        /// </summary>
        public GameObject GetObjectFromPool(string poolName, Vector3 position, Quaternion rotation)
        {
            Pool pool;

            if (!_pools.TryGetValue(poolName, out pool))
            {
                return null;
            }

            GameObject go;

            if (pool.available.Count > 0)
            {
                go = pool.available.Pop();
            }
            else if (!pool.fixedSize)
            {
                go = CreateInstance(pool);
            }
            else
            {
                return null;
            }

            go.GetComponent<PoolObject>().isPooled = false;
            go.transform.position = position;
            go.transform.rotation = rotation;
            go.SetActive(true);
            return go;
        }

        /// <summary>
        /// Deactivates the instance and puts it back under this object in its pool.
        /// </summary>
        public void ReturnObjectToPool(GameObject go)
        {
            PoolObject poolObject = go.GetComponent<PoolObject>();

            if (poolObject.isPooled)
            {
                return;
            }

            poolObject.isPooled = true;
            go.SetActive(false);
            go.transform.SetParent(transform);
            _pools[poolObject.poolName].available.Push(go);
        }

        private GameObject CreateInstance(Pool pool)
        {
            GameObject go = (GameObject)Object.Instantiate(pool.prefab, transform);
            go.SetActive(false);
            PoolObject poolObject = go.AddComponent<PoolObject>();
            poolObject.poolName = pool.poolName;
            poolObject.isPooled = true;
            return go;
        }
    }

    /// <summary>
    /// Marks a pooled instance with the pool it belongs to.
    /// </summary>
    public class PoolObject : MonoBehaviour
    {
        public string poolName;
        public bool isPooled;
    }
}
