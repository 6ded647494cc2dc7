/*
 * End-of-chapter panel with two layouts, chosen on each Open from the player's MyCompletedWenjuan2
 * flag. Once the flag is set, only the confirm button and the current chapter's description are
 * shown. Otherwise the panel shows the cancel and survey buttons with the survey text. The survey
 * button sets the flag, grants the survey bonus, possibly opens an external survey page, saves all
 * game data and closes. Every later Open therefore shows the description layout.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    public class ChapterFinish : BaseGui
    {
        /// <summary>
        /// 常量字段
        /// </summary>
        public static readonly string GuiName = "ChapterFinish";

        /// <summary>
        /// UGUI 赋值字段
        /// </summary>
        public Button SureButton;
        public Button CancelButton;
        public Button WenjuanButton;
        public Text myWenJuanText;
        public Text myChapterText;

        private void Awake()
        {
            SureButton.onClick.AddListener(OnClickSureButton);
            CancelButton.onClick.AddListener(OnClickCancelButton);
            WenjuanButton.onClick.AddListener(OnClickWenjuanButton);
        }

        public override void Open()
        {
            base.Open();

            Common.Player player = Global.MainMeManager.MainPlayer;
            if (player.MyCompletedWenjuan2)
            {
                GameObjectD.MySetActive(SureButton.gameObject, true);
                GameObjectD.MySetActive(CancelButton.gameObject, false);
                GameObjectD.MySetActive(WenjuanButton.gameObject, false);

                int mainChapter = player.MainChapter;
                int subChapter = player.SubChapter;
                // Gets the Chapter-type room template for the player's current main/sub chapter,
                // to show its description.
                RoomTemplate template = RoomD.Instance.GetRoomTemplate(mainChapter, subChapter, RoomType.Chapter);

                myChapterText.text = template.Desc;
                
                GameObjectD.MySetActive(myChapterText.gameObject, true);
                GameObjectD.MySetActive(myWenJuanText.gameObject, false);
            }
            else
            {
                GameObjectD.MySetActive(SureButton.gameObject, false);
                GameObjectD.MySetActive(CancelButton.gameObject, true);
                GameObjectD.MySetActive(WenjuanButton.gameObject, true);
                GameObjectD.MySetActive(myChapterText.gameObject, false);
                GameObjectD.MySetActive(myWenJuanText.gameObject, true);
            }

            
        }

        private void OnDisable()
        {
        }

        private void OnEnable()
        {
        }

        public override void Close()
        {
            base.Close();
        }

        private void OnClickSureButton()
        {
            Close();
        }

        private void OnClickCancelButton()
        {
            Close();
        }

        private void OnClickWenjuanButton()
        {
            Common.Player player = Global.MainMeManager.MainPlayer;
            // The flag is set first, so the next Open hides the survey button and the bonus cannot
            // be claimed again through it.
            player.MyCompletedWenjuan2 = true;
            player.WenJuanBonus();

            string url = string.Empty;
            // The page opens only when the completed main chapter is 1. In every other case the
            // url stays empty and the open is skipped, but the flag and bonus still apply.
            if (player.MyCompletedMainChapter == 1)
            {
                url = "https://www.wjx.top/jq/00000000.aspx";
            }

            if (!string.IsNullOrEmpty(url))
            {
                Application.OpenURL(url);
            }

            // Saves so that the flag and the bonus persist.
            MyGameSaveD.Instance.SaveAllData();

            Close();
        }
    }
}
