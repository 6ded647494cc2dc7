/*
 * Replacement of the object-pool manager (SG.ResourceManager) of the scroll-list add-on whose other files the
 * game carries; written from its callers. Object pools by name. A pool is filled from a Resources prefab and grows by its PoolInflationType when it runs empty. Pooled objects
 * wait inactive under the manager's object, which lives across scene loads.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SG
{
    [DisallowMultipleComponent]
    public class ResourceManager : MonoBehaviour
    {
        // Where the sound prefabs are, as AudioManager's prefix says.
        private const string AudioPath = "Prefabs/Sound/";

        private static ResourceManager instance;
        public static ResourceManager Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("ResourceManager");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<ResourceManager>();
                }
                return instance;
            }
        }

        private class Pool
        {
            public GameObject prefab;
            public PoolInflationType inflationType;
            public int totalCount;
            public Stack<GameObject> available = new Stack<GameObject>();
        }

        private readonly Dictionary<string, Pool> pools = new Dictionary<string, Pool>();

        public void InitPool(string prefabName, int size, PoolInflationType type)
        {
            CreatePool(prefabName, prefabName, size, type);
        }

        public void InitAudioPool(string audioName, int size, PoolInflationType type)
        {
            CreatePool(audioName, AudioPath + audioName, size, type);
        }

        public GameObject GetObjectFromPool(string poolName, bool autoActive = true)
        {
            Pool pool;
            if (!pools.TryGetValue(poolName, out pool))
            {
                Debug.LogError("[ResourceManager] no pool named " + poolName);
                return null;
            }
            if (pool.available.Count == 0)
            {
                AddObjects(poolName, pool, pool.inflationType == PoolInflationType.INCREMENT ? 1 : pool.totalCount);
            }
            GameObject go = pool.available.Pop();
            go.GetComponent<PoolObject>().isPooled = false;
            go.SetActive(autoActive);
            return go;
        }

        public void ReturnObjectToPool(GameObject go)
        {
            PoolObject po = go.GetComponent<PoolObject>();
            Pool pool;
            if (po == null || po.poolName == null || !pools.TryGetValue(po.poolName, out pool))
            {
                Debug.LogWarning("[ResourceManager] " + go.name + " is not a pooled object");
                return;
            }
            if (po.isPooled)
            {
                return;
            }
            po.isPooled = true;
            go.SetActive(false);
            go.transform.SetParent(transform, false);
            pool.available.Push(go);
        }

        private void CreatePool(string poolName, string path, int size, PoolInflationType type)
        {
            if (pools.ContainsKey(poolName))
            {
                return;
            }
            GameObject prefab = Resources.Load<GameObject>(path);
            if (prefab == null)
            {
                Debug.LogError("[ResourceManager] prefab not found: " + path);
                return;
            }
            Pool pool = new Pool();
            pool.prefab = prefab;
            pool.inflationType = type;
            pools.Add(poolName, pool);
            AddObjects(poolName, pool, Mathf.Max(1, size));
        }

        private void AddObjects(string poolName, Pool pool, int count)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject go = Instantiate(pool.prefab);
                go.name = pool.prefab.name;
                go.SetActive(false);
                go.transform.SetParent(transform, false);
                PoolObject po = go.GetComponent<PoolObject>();
                if (po == null)
                {
                    po = go.AddComponent<PoolObject>();
                }
                po.poolName = poolName;
                po.isPooled = true;
                pool.available.Push(go);
            }
            pool.totalCount += count;
        }
    }
}
