/*
 * A transient notification panel. ShowNotify opens it and calls SetSystemNotify, which sets the
 * text, shows the background and restarts a timer coroutine that closes the panel after liveTime
 * seconds of real time. Update checks for a left mouse press every frame, and after the first 0.1
 * seconds a press outside the background closes the panel early. Close hides the background and
 * turns click-to-close off again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace ClientLogic
{
    public class SystemNotify : BaseGui
    {
        public static readonly string GuiName = "SystemNotifyPanel";

        public Image myBackground;
        public Text myNotifyText;
        /// <summary>
        /// Stays false for the first 0.1 s of each notice, so the same click that triggered a
        /// notice cannot dismiss it.
        /// </summary>
        bool canClickClose;
        /// <summary>
        /// Holds the running timer so a new notice can stop the old one first; otherwise an earlier
        /// timer could close a newer message early.
        /// </summary>
        UnityEngine.Coroutine destroyRoutine;

        public static void ShowNotify(string notify, float liveTime = 3f)
        {
            var gui = GuiManager.Instance.Open(SystemNotify.GuiName) as SystemNotify;
            gui.gameObject.MySetActive(true);
            gui.SetSystemNotify(notify,liveTime);
        }

        void Awake()
        {

        }

        public void SetSystemNotify(string notify, float liveTime = 3f)
        {
            myNotifyText.text = notify;
            myBackground.gameObject.MySetActive(true);
            canClickClose = false;
            if (destroyRoutine != null) StopCoroutine(destroyRoutine);
            // Each call restarts the full liveTime from now.
            destroyRoutine = StartCoroutine(DestroyNotify(liveTime));
        }

        IEnumerator DestroyNotify(float live_time)
        {
            // Uses realtimeSinceStartup, which ignores Time.timeScale, so the notice still expires
            // while the game is paused.
            float start = Time.realtimeSinceStartup;

            while (Time.realtimeSinceStartup < start + live_time)
            {
                // For example, with liveTime 3, clicks are ignored until 0.1 s, accepted from 0.1
                // s to 3 s, and the panel closes at 3 s.
                if (Time.realtimeSinceStartup >= start + 0.1f)
                {
                    //刷新0.1秒后允许点屏幕关闭
                    canClickClose = true;
                }
                yield return null;
            } 
            Close();
        }

        public void CloseNotify()
        {
            myBackground.gameObject.MySetActive(false);
        }


        void Update()
        {
            MousePick();
        }

        void MobileClick()
        {
            // Reacts only to a single touch in its Began phase; multi-touch is ignored.
            if (Input.touchCount != 1) return;
            if(Input.GetTouch(0).phase == TouchPhase.Began)
            {
                CloseWindow(Input.GetTouch(0).position);
            }
        }

        void MousePick()
        {
            if (Input.GetMouseButtonDown(0))
            {
                CloseWindow(Input.mousePosition);
            }
        }

        void CloseWindow(Vector3 pos)
        {
            if (!canClickClose) return;
            RectTransform rect = myBackground.GetComponent<RectTransform>();
            // A press inside the background keeps the notice open; only a press outside it closes
            // the notice.
            if (RectTransformUtility.RectangleContainsScreenPoint(rect, pos, Camera.current))
            {
                return;
            }
            Close();
        }

        public override void Close()
        {
            base.Close();
            CloseNotify();
            canClickClose = false;
        }
    }
}
