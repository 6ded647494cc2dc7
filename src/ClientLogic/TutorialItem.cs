/*
 * One row in the tutorial list. SetItem fills the id, chapter name and description from RoomD,
 * shows the room's bonus icons in the available image slots, marks the row new if any icon is in
 * the player's sign list, and wires the button. EnterTutorialRoom resets the daily counters when
 * the date has changed and refuses once the daily limit is reached. Otherwise it asks for
 * confirmation, and on acceptance it sets the player's room fields, spends one attempt, stamps the
 * time and loads the combat scene.
 */
using Common;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic {
    public class TutorialItem : MonoBehaviour {
        /// <summary>
        /// 按钮
        /// </summary>
        public Button ItemButton;

        /// <summary>
        /// 编号
        /// </summary>
        public Text IdText;

        /// <summary>
        /// 名称
        /// </summary>
        public Text NameText;

        /// <summary>
        /// 说明
        /// </summary>
        public Text ExplainText;

        public List<Image> myIconList;
        public GameObject myNewTutorialGo;

        /// <summary>
        /// Kept so EnterTutorialRoom can look up the room again by Id when clicked.
        /// </summary>
        RoomTemplate battleStageTemplate;
        int TutorialId;

        private void SetTextContent(Text target, string content) {
            if (target != null) {
                target.text = content;
            }
        }

        public void SetItem(RoomTemplate template) {
            battleStageTemplate = template;
            // The displayed texts come from RoomD's template for the same Id, while the passed
            // template supplies Id and BonusIcon.
            RoomTemplate room = RoomD.Instance.GetRoomTemplate(template.Id);
            SetTextContent(IdText, room.Id.ToString());
            SetTextContent(NameText, room.Chapter);
            SetTextContent(ExplainText, room.Desc);

            TutorialId = template.Id;

            ItemButton.onClick.AddListener(EnterTutorialRoom);
            List<int> icons = template.BonusIcon;
            bool haveNew = false;
            List<int> haves = Global.MainMeManager.MainPlayer.GetSignTutorial();
            int i = 0;
            // Icons fill the slots in order and unused slots are hidden; for example, 2 icons with
            // 4 images shows the first two images and hides the last two. Icons beyond the number
            // of images are not shown.
            foreach (Image image in myIconList) {
                if (i < icons.Count) {
                    image.gameObject.MySetActive(true);
                    int icon = icons[i];
                    // Item ids load from the item sprite folder, and everything else loads from
                    // the equipment folder.
                    if (PropertyD.Instance.IsItem(icon)) {
                        image.sprite = Resources.Load<Sprite>("sprite/item/item_" + icon);
                    } else {
                        image.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + icon);
                    }
                    if (haves.Contains(icon)) {
                        haveNew = true;
                    }
                    i++;
                } else {
                    image.gameObject.MySetActive(false);
                }
            }
            myNewTutorialGo.MySetActive(haveNew);
        }

        void EnterTutorialRoom() {
            Common.RoomTemplate battleStage = Common.RoomD.Instance.GetRoomTemplate(battleStageTemplate.Id);
            Common.Player player = Global.MainMeManager.MainPlayer;

            // MyTutorialEctypeTime holds DateTime ticks of the last entry. Only calendar dates are
            // compared with the time from UIUtils.GetUrlTime, so 23:50 on one day followed by
            // 00:10 the next day counts as a new day.
            DateTime last = new DateTime(player.MyTutorialEctypeTime);
            DateTime now = UIUtils.GetUrlTime();
            if (last.Date != now.Date) {
                // Both the tutorial and the instance counters reset to 0 before the limit check
                // below.
                player.MyTutorialLimit = 0;
                player.MyEctypeLimit = 0;
            }

            // Once used reaches the limit (e.g. 3 of 3), entry is refused with a message and
            // nothing changes.
            if (player.MyTutorialLimit >= Singleton<DataManager>.getInstance().ClientSeting.TutorialLimit) {
                MessageBoxSure.ShowMsg("今日教程次数已用完\n请明天再来", null);
                return;
            }

            string showMsg = string.Format("是否进入{0}?", battleStage.Chapter);
            // Player state changes only when the dialog is confirmed; cancelling leaves the
            // counters and time untouched.
            MessageBoxS.ShowMsg(showMsg, () => {
                player.MyRoomType = RoomType.Tutorial;
                player.myTeamType = TeamType.Main;
                player.MyTutorialId = TutorialId;
                player.MyTutorialLimit++;
                // Uses the same captured now as the date check, so the stored stamp matches the
                // day that was compared.
                player.MyTutorialEctypeTime = now.Ticks;
                SceneService.Instance.ShowCombatScene();


            });           

        }

  
    }
}
