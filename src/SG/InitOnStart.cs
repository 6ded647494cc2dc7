/*
 * Fills the cells of the required LoopScrollRect once, when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;


namespace SG
{
    [RequireComponent(typeof(LoopScrollRect))]
    [DisallowMultipleComponent]
    public class InitOnStart : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
            GetComponent<LoopScrollRect>().RefillCells();
        }
    }

}
