/*
 * Lists the achievements of the player's current chapter in a recycling vertical scroll list,
 * ordered as unclaimed rewards first, then unfinished, then claimed. SetAchieve subscribes to the
 * player's achievement and bonus events and draws once; each event forces a full redraw, and
 * OnDisable unsubscribes. RefreshAchieveInfo sizes the list to the template count, fills the
 * cells, then reschedules itself every 0.1 seconds without forcing, so cells that scroll into view
 * get new data when their indexes change. The chain stops once the panel is inactive. Closing the
 * panel saves all game data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    public class MyAchieve : BaseGui
    {
        public static readonly string GuiName = "Achievement";

        public Button myCloseBtn;
        public LoopVerticalScrollRect loopVerticalScrollRect;

        private MyAchieveItem[] myAchieveItems;
        private ScrollIndexCallback1[] myScrollIndexCallback1s;
        /// <summary>
        /// Cell indexes, in child order, seen at the last comparison; IsItemChanged reads and
        /// replaces it.
        /// </summary>
        private List<int> myItemIndexs = new List<int>();

        void Awake()
        {
            myCloseBtn.onClick.AddListener(OnClickClose);
        }

        public void SetAchieve()
        {
            Player player = Global.MainMeManager.MainPlayer;
            // Removing before adding keeps exactly one subscription if SetAchieve is called again
            // while open.
            player.OnAchieveUpdated -= OnAchieveUpdated;
            player.OnAchieveUpdated += OnAchieveUpdated;
            player.OnAchieveBonusUpdated -= OnAchieveBonusUpdated;
            player.OnAchieveBonusUpdated += OnAchieveBonusUpdated;

            RefreshInfo(true);
        }

        void OnDisable()
        {
            Player player = Global.MainMeManager.MainPlayer;
            player.OnAchieveUpdated -= OnAchieveUpdated;
            player.OnAchieveBonusUpdated -= OnAchieveBonusUpdated;
        }

        private void OnAchieveUpdated()
        {
            RefreshInfo(true);
        }

        private void OnAchieveBonusUpdated()
        {
            RefreshInfo(true);
        }

        private void RefreshInfo(bool force = false)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            RefreshAchieveInfo(force);
        }

        private void RefreshAchieveInfo(bool force = false)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            Player player = Global.MainMeManager.MainPlayer;

            List<AchievementTemplate> list = AchievementD.Instance.GetAchievementTemplateByChapter(
                player.MainChapter, player.SubChapter);
            list = SortAchievement(list);

            int count = list.Count;
            if (loopVerticalScrollRect == null)
            {
                return;
            }
            // The list is resized and refilled only when the template count changes, so an
            // unchanged count leaves the current cells in place.
            if (loopVerticalScrollRect.totalCount != count)
            {
                loopVerticalScrollRect.totalCount = count;
                loopVerticalScrollRect.RefillCells();
            }

            RefreshItem(force);

            // Unforced repeat; because the active check above returns before reaching this line,
            // hiding the panel ends the chain.
            JobManager.Instance.AddJobEventHandler(0.1f, (ob) =>
            {
                RefreshAchieveInfo();
            });
        }

        /// <summary>
        /// Reports whether the cell indexes differ from the recorded ones, by count or at any
        /// position, and records the new set when they do. Example: recorded [0,1,2], current
        /// [1,2,3] differ at the first position, so it returns true and stores [1,2,3].
        /// </summary>
        private bool IsItemChanged()
        {
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            int index = 0;
            bool changed = false;
            int oldCount = myItemIndexs.Count;
            int curCount = myScrollIndexCallback1s.Length;
            List<int> curIndexs = new List<int>();
            foreach (var item in myScrollIndexCallback1s)
            {
                curIndexs.Add(item.myIndex);
                if (oldCount > index && myItemIndexs[index] != curIndexs[index])
                {
                    changed = true;
                }
                index++;
            }
            if (oldCount != curCount)
            {
                myItemIndexs = curIndexs;
                return true;
            }
            else
            {
                if (changed)
                {
                    myItemIndexs = curIndexs;
                }
                return changed;
            }
        }

        private void RefreshItem(bool force = false)
        {
            // An unforced call does nothing unless some cell now shows a different index.
            if (!force && !IsItemChanged())
            {
                return;
            }
            // Reads Player rather than MainPlayer and returns when it is null.
            Player player = Global.MainMeManager.Player;
            if (player == null)
            {
                return;
            }
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            List<AchievementTemplate> list = AchievementD.Instance.GetAchievementTemplateByChapter(
                player.MainChapter, player.SubChapter);
            list = SortAchievement(list);
            int count = list.Count;
            foreach (var item in myScrollIndexCallback1s)
            {
                // Each cell is filled through its first MyAchieveItem child; a cell whose index is
                // past the list end gets null, which makes the item hide its completed overlay and
                // return.
                myAchieveItems = item.GetComponentsInChildren<MyAchieveItem>(true);
                var myAchieveItem = myAchieveItems[0];
                var index = item.myIndex;
                myAchieveItem.gameObject.MySetActive(true);
                if (index < count)
                {
                    myAchieveItem.SetAchieveItem(list[index]);
                }
                else
                {
                    myAchieveItem.SetAchieveItem(null);
                }
            }
        }

        /// <summary>
        /// Splits achievements into three groups and joins them, keeping the source order inside
        /// each group. Example: A completed and claimed, B not completed, C completed but unclaimed
        /// gives C, B, A.
        /// </summary>
        List<AchievementTemplate> SortAchievement(List<AchievementTemplate> rawList)
        {
            Player player = Global.MainMeManager.MainPlayer;
            List<AchievementTemplate> achievedNoGet = new List<AchievementTemplate>();
            List<AchievementTemplate> achievedGet = new List<AchievementTemplate>();
            List<AchievementTemplate> notAchieved = new List<AchievementTemplate>();
            foreach (var item in rawList)
            {
                int achid = item.ID;
                if (player.IsCompletedAchievement(achid))
                {
                    if (player.IsCompletedAchievementBonus(achid))
                    {
                        achievedGet.Add(item);
                    }
                    else
                    {
                        achievedNoGet.Add(item);
                    }
                }
                else
                {
                    notAchieved.Add(item);
                }
            }
            achievedNoGet.AddRange(notAchieved);
            achievedNoGet.AddRange(achievedGet);
            return achievedNoGet;
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        private void OnClickClose()
        {
            Close();
        }

        public override void Close()
        {
            base.Close();
            // Data is saved after the base close runs.
            MyGameSaveD.Instance.SaveAllData();
        }
    }
}
