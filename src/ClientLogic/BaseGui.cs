/*
 * Open and Close switch the GameObject's active state and the IsOpened flag together. The
 * serialized order, canvas and music settings are exposed read-only. SetBgmState drives only the
 * first AudioSource on the object.
 */
using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// 界面基类：GuiManager 加载、打开、关闭的界面都派生于它
    /// </summary>
    public class BaseGui : MonoBehaviour
    {
        // 界面层级，GuiManager 按它排序兄弟节点和挑选背景音乐
        [SerializeField]
        private int order = 0;

        [SerializeField]
        private CanvasType belongCanvas = CanvasType.Overlay;

        [SerializeField]
        private bool hasBgm = false;

        public int Order { get { return order; } }

        public CanvasType BelongCanvas { get { return belongCanvas; } }

        public bool HasBgm { get { return hasBgm; } }

        public bool IsOpened { get; private set; }

        public virtual void Init()
        {
        }

        public virtual void Open()
        {
            // The flag is set before activation so that components whose OnEnable runs during
            // SetActive already see the screen as open.
            IsOpened = true;
            gameObject.SetActive(true);
        }

        public virtual void Close()
        {
            IsOpened = false;
            gameObject.SetActive(false);
        }

        public virtual void Cleanup()
        {
        }

        public void SetBgmState(bool play)
        {
            // GetComponents 只找已有的音源，不会给占位预制添加
            AudioSource[] sources = GetComponents<AudioSource>();
            if (sources.Length == 0)
            {
                return;
            }

            AudioSource bgm = sources[0];

            // The state is only changed when it differs, so a track that is already playing does
            // not restart from the beginning.
            if (play && !bgm.isPlaying)
            {
                bgm.Play();
            }
            else if (!play && bgm.isPlaying)
            {
                bgm.Stop();
            }
        }
    }
}
