/*
 * In-campaign overlay showing the current chapter's name, the player's resource totals, and
 * markers for new role info and pending achievements. OnEnable fills these in and subscribes to
 * the player's item, achievement and achievement-bonus events. OnDisable unsubscribes, so the
 * texts and markers update live only while the overlay is active. The buttons return to the home
 * scene, ask for confirmation before restarting the chapter, and open the role info, achievement
 * and instructions screens.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    public class ChapterGui : BaseGui
    {
        /// <summary>
        /// 常量字段
        /// </summary>
        public static readonly string GuiName = "ChapterGui";

        /// <summary>
        /// UGUI 赋值字段
        /// </summary>
        public Button BackButton;
        public Button ResetButton;
        public Button RoleButton;
        public Button myInstructionsBtn;
        public Button AchieveButton;

        public Text ChapterName;
        public Text myMoneyText;
        public Text myOilText;
        public Text myBombText;
        public Text myIronText;
        public Text myAluminumText;

        public GameObject RoleGuiGo;
        public GameObject HasAchieveGo;

        private void Awake()
        {
            BackButton.onClick.AddListener(OnClickBackButton);
            ResetButton.onClick.AddListener(OnClickResetButton);
            RoleButton.onClick.AddListener(OnClickRoleButton);
            myInstructionsBtn.onClick.AddListener(OnClickInstructions);
            AchieveButton.onClick.AddListener(OnClickAchieve);
        }

        public override void Open()
        {
            base.Open();
        }

        private void OnDisable()
        {
            // Unsubscribing is skipped when there is no player.
            Common.Player player = Global.MainMeManager.Player;
            if (player != null)
            {
                player.OnItemUpdated -= OnChapterGuiItemUpdated;
                player.OnAchieveUpdated -= OnAchieveUpdated;
                player.OnAchieveBonusUpdated -= OnAchieveBonusUpdated;
            }
        }

        private void OnEnable()
        {
            Common.Player player = Global.MainMeManager.Player;
            // The chapter name comes from the template for the player's current main chapter, sub
            // chapter and room type.
            RoomTemplate template = RoomD.Instance.GetRoomTemplate(player.MainChapter, player.SubChapter, player.MyRoomType);
            ChapterName.text = template.Chapter;
            RefreshResource();

            if (player != null)
            {
                // Removing before adding keeps a single subscription even if OnEnable runs twice
                // without OnDisable in between. In C#, removing a handler that is not attached
                // does nothing.
                player.OnItemUpdated -= OnChapterGuiItemUpdated;
                player.OnItemUpdated += OnChapterGuiItemUpdated;

                player.OnAchieveUpdated -= OnAchieveUpdated;
                player.OnAchieveUpdated += OnAchieveUpdated;

                player.OnAchieveBonusUpdated -= OnAchieveBonusUpdated;
                player.OnAchieveBonusUpdated += OnAchieveBonusUpdated;
            }

            if (Global.MainMeManager.MainPlayer.CanGuideRepair())
            {
                Guide.ShowGuide("MaintainGuide10");
            }

            // Both markers are evaluated on enable, and the achievement marker is re-evaluated by
            // the event handlers after that.
            RefreshNewRoleFlag();
            RefreshAchieveFlag();
        }

        public void RefreshNewRoleFlag()
        {
            Common.Player player = Global.MainMeManager.Player;
            // Shown only while the player reports new role info.
            GameObjectD.MySetActive(RoleGuiGo, player.HasNewRoleInfo());
        }

        private void RefreshAchieveFlag()
        {
            Common.Player player = Global.MainMeManager.Player;
            // Shown only while the player reports an achievement.
            GameObjectD.MySetActive(HasAchieveGo, player.HasAchieve());
        }

        public override void Close()
        {
            base.Close();
        }

        private void OnClickInstructions()
        {
            MyInstructions myInstructions = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            myInstructions.SetMyInstructions("stage3");
        }

        private void OnClickAchieve()
        {
            MyAchieve myAchievesGui = GuiManager.Instance.Open(MyAchieve.GuiName) as MyAchieve;
            myAchievesGui.SetAchieve();
        }

        private void OnClickBackButton()
        {
            Close();
            SceneService.Instance.ShowHomeScene();
        }

        private void OnClickResetButton()
        {
            // Only the confirm callback resets the chapter. The second callback is empty, so
            // cancelling leaves everything unchanged.
            MessageBox.ShowMsg("是否从头开始本战役？",
                () =>
                {
                    Global.MainMeManager.MainPlayer.ResetChapter();
                },
                () =>
                {
                });
        }

        private void OnClickRoleButton()
        {
            MyRoleInfo myRoleInfoGui = GuiManager.Instance.Open(MyRoleInfo.GuiName) as MyRoleInfo;
            myRoleInfoGui.gameObject.MySetActive(true);
            myRoleInfoGui.SetRoleInfo();
            // IsChapterRole is set to true whenever the role screen is opened from this overlay.
            Global.MainMeManager.MainPlayer.IsChapterRole = true;
        }

        private void OnChapterGuiItemUpdated()
        {
            // Any item change rewrites all five resource texts.
            RefreshResource();
        }

        private void OnAchieveUpdated() 
        {
            // Achievement changes and achievement-bonus changes both re-evaluate the same marker.
            RefreshAchieveFlag();
        }
        private void OnAchieveBonusUpdated()
        {
            RefreshAchieveFlag();
        }

        /// <summary>
        /// Returns without touching the texts when there is no player. Otherwise it rewrites all
        /// five texts from GetPropertyAmountDesc.
        /// </summary>
        private void RefreshResource()
        {
            Common.Player player = Global.MainMeManager.Player;
            if (player == null)
            {
                return;
            }
            myMoneyText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)Common.Resource.MONEY_NUM));
            myOilText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)Common.Resource.OIL_NUM));
            myBombText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)Common.Resource.BOMB_NUM));
            myIronText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)Common.Resource.IRON_NUM));
            myAluminumText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)Common.Resource.GOLD_NUM));
        }
    }
}
