// Stand-in for the EasyObjectPool object-pool asset (namespace MarchingBytes), in the form this
// project used: pools registered from code, and the game's effect data (EffectData) kept with them.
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
            public string tag;
            public Stack<GameObject> available = new Stack<GameObject>();
        }

        private Dictionary<string, Pool> _pools = new Dictionary<string, Pool>();
        private Dictionary<string, EffectData> _effectData = new Dictionary<string, EffectData>();

        /// <summary>
        /// Keeps the units' effect list and preloads one pool per effect prefab ("Effects/" + name,
        /// _count copies).
        /// </summary>
        public void SetEffectData(Dictionary<string, EffectData> effectData)
        {
            _effectData = effectData;

            foreach (EffectData data in effectData.Values)
            {
                AddPool(data._name, MonoSingleton<mainManager>.Instance.Load("Effects/" + data._name), data._count, false, data._name);
            }
        }

        public EffectData GetEffectData(string name)
        {
            EffectData data;
            _effectData.TryGetValue(name, out data);
            return data;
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
            pool.tag = tag;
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
