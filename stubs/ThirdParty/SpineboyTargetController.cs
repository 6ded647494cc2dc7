// Stand-in of the Spine animation controller of a ship model: a renderer's part.
// It keeps the values the game sets and draws nothing.
using System.Collections.Generic;
using UnityEngine;

namespace ClientLogic
{
    public class SpineboyTargetController : MonoBehaviour
    {
        public readonly Dictionary<int, float> WeaponRotations = new Dictionary<int, float>();
        public int Grey;

        public void SetWeaponRotation(float angle, int posIndex)
        {
            WeaponRotations[posIndex] = angle;
        }

        public void SetGrey(int grey)
        {
            Grey = grey;
        }
    }
}
