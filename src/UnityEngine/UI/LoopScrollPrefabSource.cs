/*
 * Supplies list cells from a named resource pool. The pool is created lazily on the first
 * GetObject, using poolSize and doubling growth, so prefabName must be set before then.
 */
using System;

using UnityEngine;

namespace UnityEngine.UI
{
	/// <summary>
	/// Simple implementation of ClassPool
	/// </summary>
	[System.Serializable]
    public class LoopScrollPrefabSource
    {
		public string prefabName;
		
		private bool inited = false;

        public int poolSize = 5;    // make sure pool is large enough
        public virtual GameObject GetObject()
        {
            if (!inited)
            {
				SG.ResourceManager.Instance.InitPool(prefabName, poolSize, SG.PoolInflationType.DOUBLE);
                inited = true;
            }
			return SG.ResourceManager.Instance.GetObjectFromPool(prefabName, true);
        }

        public virtual void ReturnObject(Transform go)
        {
			// The cell gets a chance to clean up before it goes back to the pool. It need not have
			// a receiver.
			go.SendMessage("ScrollCellReturn", SendMessageOptions.DontRequireReceiver);
			SG.ResourceManager.Instance.ReturnObjectToPool(go.gameObject);
        }
    }
}
