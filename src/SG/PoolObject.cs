using UnityEngine;
using UnityEngine.UI;

namespace SG
{
    // Designates that this class is supposed to be attached to a MonoBehaviour
    // object on creation and not instantiated separately
    [AddComponentMenu("")]
    [DisallowMultipleComponent]
    public class PoolObject : MonoBehaviour
    {
        // Name of the prefab associated with this PoobObject component
        public string poolName;

        // Flag indicating if the object is residing inside the ObjectPooler
        public bool isPooled;
    }
}
