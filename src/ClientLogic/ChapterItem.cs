/*
 * One cell of the chapter selection list. SetChapterContentItem stores a main/sub chapter pair,
 * sets the new-chapter flag and the fleet marker for the player's current chapter, then runs
 * RefreshAttrib. RefreshAttrib fills the name, volume and number texts from the chapter's room
 * template, and shows a lock with the required chapter when the player hasn't met it. A -1 pair
 * means an empty cell and hides the clickable background. Clicking a reachable chapter either
 * resumes the current one or, after confirmation, resets the player's chapter progress state and
 * loads the chosen chapter.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class ChapterItem : BaseGui
    {
        /// <summary>
        /// UGUI 赋值字段
        /// </summary>
        public Text myNameText;
        public Text myTypeText;
        public Text myVolumeText;

        public Button myBackGround;
        public GameObject myFlag; 
        public GameObject myFleet; // 主角当前所在关卡
        public GameObject myLockedIcon;

        // 关卡对象的信息
        private int myMainChapter;
        private int mySubChapter;

        private void Awake()
        {
            myBackGround.onClick.AddListener(OnClickBtn);
        }

        public void SetChapterContentItem(int mainChapter, int subChapter)
        {
            myMainChapter = mainChapter;
            mySubChapter = subChapter;

            // The new flag shows only when a new chapter is pending and it is exactly this pair.
            // RefreshAttrib hides it again if this chapter is locked.
            bool hasNewChapter = Global.MainMeManager.MainPlayer.HasNewChapter;
            Common.Player player = Global.MainMeManager.MainPlayer;
            if (hasNewChapter)
            {
                if (player.MyNewMainChapter == myMainChapter && player.MyNewSubChapter == subChapter)
                {
                    GameObjectD.MySetActive(myFlag, true);
                }
                else
                {
                    GameObjectD.MySetActive(myFlag, false);
                }
            }
            else
            {
                GameObjectD.MySetActive(myFlag, false);
            }


            // The fleet marker sits on the cell matching the player's current main and sub
            // chapter.
            if (player.MainChapter == myMainChapter && player.SubChapter == mySubChapter)
            {
                GameObjectD.MySetActive(myFleet, true);
            }
            else
            {
                GameObjectD.MySetActive(myFleet, false);
            }

            RefreshAttrib();
        }

        private void RefreshAttrib()
        {
            Common.Player player = Global.MainMeManager.MainPlayer;

            // ChapterContent passes -1 for cells past the end of the list. Hiding the background
            // also removes the click target.
            if (myMainChapter == -1)
            {
                GameObjectD.MySetActive(myBackGround.gameObject, false);
            }
            else
            {
                GameObjectD.MySetActive(myBackGround.gameObject, true);
                Common.RoomTemplate roomTemplate = Common.RoomD.Instance.GetRoomTemplate(myMainChapter, mySubChapter, Common.RoomType.Chapter);
                
                SetTextContent(myNameText, roomTemplate.Chapter);
                SetTextContent(myVolumeText, roomTemplate.Volume);
                SetTextContent(myTypeText, string.Format("{0} - {1}", myMainChapter, mySubChapter));
                // The chapter is unlocked when NeedMC is -1, when a later main chapter is
                // completed, or when the same main chapter is completed to at least NeedSC. For
                // example, NeedMC 2 with NeedSC 3 is unlocked at a completed 3-1 or 2-3 and locked
                // at 2-2.
                if (roomTemplate.NeedMC == -1 || player.MyCompletedMainChapter > roomTemplate.NeedMC || (player.MyCompletedMainChapter == roomTemplate.NeedMC && player.MyCompletedSubChapter >= roomTemplate.NeedSC))
                {
                    GameObjectD.MySetActive(myLockedIcon.gameObject, false);
                }
                else
                {
                    GameObjectD.MySetActive(myLockedIcon.gameObject, true);
                    GameObjectD.MySetActive(myFlag, false);
                    // Locked cells replace the volume text with the chapter that must be completed
                    // first.
                    SetTextContent(myVolumeText, string.Format("需要通关 {0} - {1}", roomTemplate.NeedMC, roomTemplate.NeedSC));
                }
            }
        }


        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        private void OnClickBtn()
        {
            Common.Player player = Global.MainMeManager.MainPlayer;
            Common.RoomTemplate roomTemplate = Common.RoomD.Instance.GetRoomTemplate(myMainChapter, mySubChapter, Common.RoomType.Chapter);

            //如果未达成先前任务，避免跳关
            if (player.MyCompletedMainChapter < roomTemplate.NeedMC ||
                (player.MyCompletedMainChapter == roomTemplate.NeedMC &&
                 player.MyCompletedSubChapter < roomTemplate.NeedSC))
            {
                // Shows a three-second notice naming the required chapter and refuses to enter.
                SystemNotify notifyGui =
                GuiManager.Instance.Open(SystemNotify.GuiName) as SystemNotify;
                notifyGui.gameObject.MySetActive(true);
                notifyGui.SetSystemNotify(string.Format("请先通关 {0} - {1} \n才能进入该战役",roomTemplate.NeedMC,roomTemplate.NeedSC), 3f);
                return;
            }

            // Choosing a chapter other than the current one needs confirmation, because it clears
            // the event ids, the combat flag and the completed events before loading.
            if (player.MainChapter != myMainChapter || player.SubChapter != mySubChapter)
            {
                MessageBox.ShowMsg("是否从头开始本战役？",
                    () =>
                    {
                        // The pending new-chapter marker is cleared only if this cell's flag is
                        // visible when the player confirms.
                        if (myFlag.activeInHierarchy)
                        {
                            player.MyNewMainChapter = 0;
                            player.MyNewSubChapter = 0;
                        }
                        // Makes the chosen pair the current chapter with room type Chapter before
                        // loading the chapter scene.
                        player.MainChapter = myMainChapter;
                        player.SubChapter = mySubChapter;
                        player.MyRoomType = Common.RoomType.Chapter;
                        player.MyEventId = 0;
                        player.MyEscortEventId = 0;
                        player.ClearCombatFlag();
                        player.ClearCompletedEvent();
                        SceneService.Instance.ShowChapterScene();
                    },
                    () =>
                    {
                    });
            }
            else
            {
                // Same chapter: loads the scene without clearing any progress, and only clears the
                // new marker if it is shown.
                if (myFlag.activeInHierarchy)
                {
                    player.MyNewMainChapter = 0;
                    player.MyNewSubChapter = 0;
                }

                SceneService.Instance.ShowChapterScene();
            }
        }
    }
}
