/*
 * Drives one dungeon row. SetItem stores the template, works out the lock state, and sets the name
 * and bonus icons. Clicking the row runs EnterEctypeRoom. That method resets the daily counters
 * when the server date has changed and blocks entry if the required stage is not cleared or no
 * attempts remain. Otherwise it asks for confirmation, and only on confirm writes the room type,
 * id, attempt count and reset time before showing the combat scene.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
	public class EctypeItem : MonoBehaviour
	{
		public Button ItemButton;
		public Text NameText;
		public List<Image> myIconList;
		public Text myUnLockText;
		public GameObject myNewEctypeGo;

		public GameObject myLockedIcon; //锁定

		/// <summary>
		/// Set by SetItem and read by RefreshInfo and the click handler, so SetItem must run before
		/// either.
		/// </summary>
		RoomTemplate battleStageTemplate;

		private int EctypeId;

		void SetTextContent(Text target, string content)
		{
			if (target != null)
			{
				target.text = content;
			}
		}

		public void SetItem(RoomTemplate template)
		{
			battleStageTemplate = template;

			// Must follow the assignment above, because RefreshInfo reads battleStageTemplate.
			RefreshInfo();

			//设置章节名
			RoomTemplate chapterInfo = RoomD.Instance.GetRoomTemplate(template.Id);
			SetTextContent(NameText, chapterInfo.Chapter);
			EctypeId = template.Id;

			ItemButton.onClick.AddListener(EnterEctypeRoom);

			List<int> ret = template.BonusIcon;
			int count = 0;
			// Images are filled in order for each bonus id and the rest are hidden; with 2 ids and
			// 4 images, images 0 and 1 show and 2 and 3 hide.
			foreach (Image i in myIconList)
			{
				if(count< ret.Count){
					GameObjectD.MySetActive(i.gameObject, true);
					int id = ret[count];
					// Item ids load from the item sprite folder and all other ids from the equip
					// folder.
					bool isItem = PropertyD.Instance.IsItem(id);
					if(isItem)
					{
						i.sprite = Resources.Load<Sprite>("sprite/item/item_" + id);
					}
					else
					{
						i.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + id);
					}

					count ++;
				}else{
					GameObjectD.MySetActive(i.gameObject, false);
				}
			}
		}

		void RefreshInfo(){
			Player player = Global.MainMeManager.MainPlayer;
			RoomTemplate currChapterInfo = RoomD.Instance.GetRoomTemplate(battleStageTemplate.NeedMC, battleStageTemplate.NeedSC, RoomType.Chapter);

			// Progress is compared chapter first, then sub-chapter; for a requirement of (3,2), a
			// player at (4,0) or (3,2) is unlocked and one at (3,1) is locked. NeedMC of -1 means
			// no requirement.
			if(battleStageTemplate.NeedMC == -1 || player.MyCompletedMainChapter > battleStageTemplate.NeedMC || (player.MyCompletedMainChapter == battleStageTemplate.NeedMC && player.MyCompletedSubChapter >= battleStageTemplate.NeedSC)){
				GameObjectD.MySetActive(myLockedIcon.gameObject, false);
			}else{
				GameObjectD.MySetActive(myLockedIcon.gameObject, true);
				GameObjectD.MySetActive(myNewEctypeGo, false);
				SetTextContent(myUnLockText, string.Format("通关 {0}", currChapterInfo.Chapter));
			}
		}

		void EnterEctypeRoom()
		{
			var player = Global.MainMeManager.MainPlayer;
			RoomTemplate currChapterInfo = RoomD.Instance.GetRoomTemplate(battleStageTemplate.NeedMC, battleStageTemplate.NeedSC, RoomType.Chapter);

            //跨服逻辑
            System.DateTime tutorialDate = new System.DateTime(player.MyTutorialEctypeTime);
            // Both daily counters reset whenever the stored timestamp falls on a different
            // calendar date than the current server time.
            System.DateTime currServerTime = UIUtils.GetUrlTime();
            if (tutorialDate.Date != currServerTime.Date)
            {
                player.MyTutorialLimit = 0;
                player.MyEctypeLimit = 0;
            }
            
            //通关后才能解除挑战
            if (player.MyCompletedMainChapter < battleStageTemplate.NeedMC || (player.MyCompletedMainChapter == battleStageTemplate.NeedMC && player.MyCompletedSubChapter < battleStageTemplate.NeedSC))
			{
				SystemNotify gui = GuiManager.Instance.Open(SystemNotify.GuiName) as SystemNotify;
				GameObjectD.MySetActive(gui.gameObject, true);
				gui.SetSystemNotify(string.Format("请先通关 {0} \n才能进入该副本", currChapterInfo.Chapter), 3.0f);

				return;
			}

			//挑战次数
			if (player.MyEctypeLimit >= Singleton<DataManager>.getInstance().ClientSeting.EctypeLimit)
			{
				// Reached only when the stage requirement is met; MyEctypeLimit counts the
				// attempts used today.
				MessageBoxSure.ShowMsg(string.Format("今日副本挑战次数已用完\n请明天再来"), null);
				return;
			}


			// The marker is shown as soon as the checks pass, before the player confirms.
			GameObjectD.MySetActive(myNewEctypeGo, true);

				RoomTemplate battleStageInfo = RoomD.Instance.GetRoomTemplate(battleStageTemplate.Id);
				string msg = string.Format("是否进入{0}?", battleStageInfo.Chapter);
				MessageBoxS.ShowMsg(msg, () => 
				{
					//设置 room type
					player.MyRoomType = RoomType.Ectype;
					player.myTeamType = TeamType.Main;
					// Nothing below changes unless the player confirms. The reset time is stamped
					// with the server time read on click, so the next click compares against that
					// date.
					player.MyEctypeId = EctypeId;

					//挑战次数
					player.MyEctypeLimit ++;

					//跨服的次数重置时间更新
					player.MyTutorialEctypeTime = currServerTime.Ticks;

					SceneService.Instance.ShowCombatScene();

				}, null);
		}
	}
}
