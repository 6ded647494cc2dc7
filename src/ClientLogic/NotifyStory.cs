/*
 * Shows queued story events one at a time in a single window. ShowStory adds the id to a static
 * queue and opens the window only if it is not already open. Each confirm or close click shows the
 * next queued story, and the window closes once the queue is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class NotifyStory : BaseGui
    {
        public static readonly string GuiName = "StoryEvent";

        /// <summary>
        /// Static, so ids queued while the window is open are picked up on its next click. Example:
        /// with a and b queued, a shows, one click shows b, and another click closes the window.
        /// </summary>
        static Queue<int> storyIdQueue = new Queue<int>();

        public Text Title;

        public Text Content;

        public Image MyImage;
        public Button ConfirmButton;
        public Button CloseButton;

        private int dialogId;

        public static void ShowStory(int storyId)
        {
            storyIdQueue.Enqueue(storyId);

            var gui = GuiManager.Instance.GetGui(GuiName);
            if (gui == null || !gui.IsOpened)
            {
                NotifyStory openGui = GuiManager.Instance.Open(GuiName) as NotifyStory;
                openGui.ShowDialog();
            }
        }

        public override void Init()
        {
            base.Init();
            // Both buttons advance the queue in the same way.
            ConfirmButton.onClick.AddListener(OnBtnClicked);
            CloseButton.onClick.AddListener(OnBtnClicked);
        }

        private void OnBtnClicked()
        {
            ShowDialog();
        }

        public void ShowDialog()
        {
            if (storyIdQueue.Count > 0)
            {
                int storyId = storyIdQueue.Dequeue();
                SetDialog(storyId);
            }
            else
            {
                Close();
            }
        }

        public void SetDialog(int id)
        {
            dialogId = id;
            Common.DialogTemplate dialog = Common.DialogD.Instance.GetDialogTemplate(dialogId);
            // An unknown id is logged and the previous text stays on screen.
            if (dialog == null)
            {
                Common.LogUtils.Info(" dialogId: " + dialogId);
                return;
            }

            Title.text = dialog.Name;
            Content.text = dialog.Content;
        }
    }
}
