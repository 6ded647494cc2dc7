/*
 * Chapter selection screen. SetChapterContent builds the list of unlocked main/sub chapters and
 * sets the new-chapter and new-tutorial markers. RefreshInfo then sizes a looping vertical scroll
 * list in which each recycled row holds three ChapterItem cells. RefreshInfo also writes the
 * unlocked count and the resource totals, and it pushes chapter data into every row when called
 * from SetChapterContent, else into rows whose indices changed. It reschedules itself every 0.1
 * seconds while the screen stays active, so rows recycled by scrolling get filled. The buttons
 * close this screen and open the main, instance or tutorial screen, and the last two also set the
 * player's combat UI type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class ChapterContent : BaseGui
    {
        /// <summary>
        /// 常量字段
        /// </summary>
        public static readonly string GuiName = "ChapterContent";


        /// <summary>
        /// UGUI 赋值字段
        /// </summary>
        public Button myReturnBtn;
        public Button myChapterContentBtn;
        public Button myEctypeGuitBtn;
        public Button myTutorialGuiBtn;
        public Button myInstructionsBtn;

        public LoopVerticalScrollRect loopVerticalScrollRect;

        public Text myChapterCount;
        public Text myMoneyText;
        public Text myOilText;
        public Text myBombText;
        public Text myIronText;
        public Text myAluminumText;
        public GameObject myNewChapterGo;
        public GameObject myNewTutorialGo;

        /// <summary>
        /// Number of chapter cells per scroll row. RefreshItem indexes the first this-many
        /// ChapterItem children of every row, so each row needs at least that many.
        /// </summary>
        private int perColCount = 3;
        private ChapterItem[] chapterContentItems;
        private ScrollIndexCallback1[] myScrollIndexCallback1s;
        /// <summary>
        /// Row indices seen at the last check, in GetComponentsInChildren order. IsItemChanged
        /// compares against them to detect rows recycled by scrolling.
        /// </summary>
        private List<int> myItemIndexs = new List<int>();
        /// <summary>
        /// Filled by SetChapterContent. RefreshInfo and RefreshItem read it, so SetChapterContent
        /// has to run before any refresh.
        /// </summary>
        private List<ChapterItemInfo> myChapterItemInfoList;

        private void Awake()
        {
            myReturnBtn.onClick.AddListener(OnClickReturn);
            myChapterContentBtn.onClick.AddListener(OnClickChapterContent);
            myEctypeGuitBtn.onClick.AddListener(OnClickEctype);
            myTutorialGuiBtn.onClick.AddListener(OnClickTutorial);
            myInstructionsBtn.onClick.AddListener(OnClickInstructions);
        }

        public override void Open()
        {
            base.Open();
            GuiManager.Instance.Open(PlayAudioGui.GuiName);

            Guide.ShowGuide("OperateGuide02");
        }

        public void SetChapterContent()
        {
            Common.Player player = Global.MainMeManager.MainPlayer;
            // Built before RefreshInfo, which takes counts and cell data from this list.
            myChapterItemInfoList = GetChapterItemInfo();
            GameObjectD.MySetActive(myNewChapterGo, player.HasNewChapter);
            GameObjectD.MySetActive(myNewTutorialGo, player.GetSignTutorial().Count > 0);

            RefreshInfo(true);
        }

        private void OnDisable()
        {
        }

        private void OnChapterContentUpdated()
        {
            RefreshInfo(true);
        }

        private void RefreshInfo(bool force = false)
        {
            // Once the screen is hidden this return also ends the 0.1-second rescheduling chain
            // below.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            if (loopVerticalScrollRect == null)
            {
                return;
            }

            int totalCount = myChapterItemInfoList.Count;
            // Rounds up to whole rows. 7 chapters at 3 per row give (6/3)+1 = 3 rows. 0 chapters
            // give (-1/3)+1 = 1 row, because integer division truncates toward zero.
            int count = ((totalCount - 1) / perColCount) + 1;

            // RefillCells runs only when the row count changes, so the periodic refresh does not
            // refill the list each time.
            if (loopVerticalScrollRect.totalCount != count)
            {
                loopVerticalScrollRect.totalCount = count;
                loopVerticalScrollRect.RefillCells();
            }

            Common.Player player = Global.MainMeManager.MainPlayer;
            myChapterCount.text = string.Format("已解锁章节 {0}", myChapterItemInfoList.Count);
            myMoneyText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)Common.Resource.MONEY_NUM));
            myOilText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)Common.Resource.OIL_NUM));
            myBombText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)Common.Resource.BOMB_NUM));
            myIronText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)Common.Resource.IRON_NUM));
            myAluminumText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)Common.Resource.GOLD_NUM));
            // A non-forced call rewrites cells only when IsItemChanged reports new row indices.
            RefreshItem(force);

            // 防止自适应出问题
            JobManager.Instance.AddJobEventHandler(0.1f,
                (JobManager.JobEventInfo info) =>
                    {
                        RefreshInfo();
                    });
        }

        private void OnClickReturn()
        {
            Close();
            GuiManager.Instance.Open(MainGui.GuiName);
        }

        private void OnClickChapterContent()
        {
        }

        private void OnClickEctype()
        {
            Close();
            GuiManager.Instance.Open(EctypeGui.GuiName);
            Global.MainMeManager.MainPlayer.combatUIType = Common.CombatUIType.INSTANCE;
        }

        private void OnClickTutorial()
        {
            Close();
            GuiManager.Instance.Open(TutorialGui.GuiName);
            Global.MainMeManager.MainPlayer.combatUIType = Common.CombatUIType.TUTORIAL;
        }

        private void OnClickInstructions()
        {
            MyInstructions myInstructions = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            myInstructions.SetMyInstructions("stage3");
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        private bool IsItemChanged()
        {
            // Collects the current rows, inactive ones included, in hierarchy order.
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            int curCount = 0;
            bool isChanged = false;
            int myItemIndexsCount = myItemIndexs.Count;
            int myScrollIndexCallback1sCount = myScrollIndexCallback1s.Length;
            List<int> tmpMyItemIndexs = new List<int>();
            foreach (ScrollIndexCallback1 myScrollIndexCallback1 in myScrollIndexCallback1s)
            {
                tmpMyItemIndexs.Add(myScrollIndexCallback1.myIndex);
                // Compares position by position with the previous snapshot. Positions beyond the
                // old list's length are left to the count check below.
                if (myItemIndexsCount > curCount && myItemIndexs[curCount] != tmpMyItemIndexs[curCount])
                {
                    isChanged = true;
                }
                curCount++;
            }

            // A different row count always counts as a change and replaces the snapshot.
            if (myItemIndexsCount != myScrollIndexCallback1sCount)
            {
                myItemIndexs = tmpMyItemIndexs;
                return true;
            }

            // The snapshot is replaced only on a change. For example, an old [0,1,2] and a new
            // [1,2,3] after scrolling report true and store [1,2,3].
            if (isChanged)
            {
                myItemIndexs = tmpMyItemIndexs;
            }

            return isChanged;
        }

        private void RefreshItem(bool force = false)
        {
            // With force set, IsItemChanged is skipped, so the snapshot is not updated on forced
            // refreshes.
            if (!force && !IsItemChanged())
            {
                return;
            }

            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);

            int totalCount = myChapterItemInfoList.Count;
            foreach (ScrollIndexCallback1 myScrollIndexCallback1 in myScrollIndexCallback1s)
            {
                chapterContentItems = myScrollIndexCallback1.GetComponentsInChildren<ChapterItem>(true);
                for (int i = 0; i < perColCount; i++)
                {
                    // Cell i of row r shows list entry r*3+i, so row 2, cell 1 shows entry 7.
                    int index = myScrollIndexCallback1.myIndex * perColCount + i;
                    ChapterItem chapterContentItem = chapterContentItems[i];

                    // Cells are always activated. Cells past the end of the list get -1,-1, which
                    // ChapterItem treats as empty and uses to hide its button.
                    GameObjectD.MySetActive(chapterContentItem.gameObject, true);
                    if (index < totalCount)
                    {
                        chapterContentItem.SetChapterContentItem(myChapterItemInfoList[index].MainChapter, myChapterItemInfoList[index].SubChapter);
                    }
                    else
                    {
                        chapterContentItem.SetChapterContentItem(-1, -1);
                    }
                }
            }
        }

        private List<ChapterItemInfo> GetChapterItemInfo()
        {
            List<ChapterItemInfo> chapterItemInfoList = new List<ChapterItemInfo>();
            Common.Player player = Global.MainMeManager.MainPlayer;

            List<int> allMainChapters = Common.RoomD.Instance.GetAllMainChapters();
            // Main chapters 1 through one past the last completed are listed, capped at the number
            // of main chapters. With 2 of 5 completed, chapters 1–3 are listed. With 5 of 5,
            // chapters 1–5.
            int mainChapter = player.MyCompletedMainChapter + 1;
            int mainMaxChapter = allMainChapters.Count;
            if (mainChapter > mainMaxChapter)
            {
                mainChapter = mainMaxChapter;
            }

            // Every sub chapter of each listed main chapter is included, even ones that
            // ChapterItem will show as locked by their NeedMC/NeedSC requirement.
            for (int i = 1; i <= mainChapter; i++)
            {
                List<int> subChapters = Common.RoomD.Instance.GetAllSubChapters(i);
                foreach (int s in subChapters)
                {
                    ChapterItemInfo chapterItemInfo = new ChapterItemInfo
                    {
                        MainChapter = i,
                        SubChapter = s
                    };

                    chapterItemInfoList.Add(chapterItemInfo);
                }
            }

            return chapterItemInfoList;
        }
    }
}
