/*
 * Extension methods that wrap Unity's transform and activation setters. Position and
 * local-position writes raise a static event naming the moved GameObject. Scale and activation
 * changes raise no event.
 */
using System;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public static class GameObjectD
    {
        public static event Action<GameObject> OnPositionUpdated;
        public static event Action<GameObject> OnLocalPositionUpdated;
        public static void Init() { }
        public static void MySetActive(this GameObject gameObject, bool visible)
        {
            gameObject.SetActive(visible);
        }
        public static void MySetPosition(this Transform transform, Vector3 vector3)
        {
            transform.position = vector3;
            // The value is written before this check, so any subscribed handler reads the new
            // position; with no subscribers the event is skipped.
            if (OnPositionUpdated != null)
            {
                OnPositionUpdated(transform.gameObject);
            }
        }
        public static void MySetLocalPosition(this Transform transform, Vector3 vector3)
        {
            transform.localPosition = vector3;
            if (OnLocalPositionUpdated != null)
            {
                OnLocalPositionUpdated(transform.gameObject);
            }
        }
        public static void MySetLocalScale(this Transform transform, Vector3 vector3)
        {
            transform.localScale = vector3;
        }
    }
}
