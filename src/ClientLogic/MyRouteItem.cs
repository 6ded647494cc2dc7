/*
 * Shows one route as a list entry and lets the player start it or view its result. SetRouteItem
 * stores the template and calls RefreshInfo. RefreshInfo reads the main player's myRouteTime
 * dictionary to decide whether the route is running, then checks the chapter unlock rule, shows
 * the elapsed time and works out the resource amounts from the capped time. The click handlers do
 * nothing until SetRouteItem has been called. They repeat the unlock test before opening the
 * formation window or the notification.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using Common;
using System;

namespace ClientLogic
{
	public class MyRouteItem : BaseGui
	{
		public Button myStart;
		public Button myFinish;
		public Text myNameText;
		public Text myTimeText;
		public Image myItemAIcon;
		public Text myItemAText;
		public Image myItemBIcon;
		public Text myItemBText;
		public Image myLockedIcon;
		public Text myUnLockText;
		public GameObject myNewRouteGo;
		public GameObject myRouteFullGo;
		RouteTemplate myRouteTemplate;
		/// <summary>
		/// Cap on counted sailing time, in seconds (86400 is 24 hours). Once elapsed time reaches
		/// it, myRouteFullGo is shown and the resource amounts stop growing.
		/// </summary>
		int maxCostTime = 86400;//最大航行时间，秒为单位
		
		private void Awake()
		{
			myStart.onClick.AddListener( OnClickStart );
			myFinish.onClick.AddListener(OnClickFinish);
		}
		
		public void SetRouteItem( RouteTemplate routeTemplate)
		{
			this.myRouteTemplate=routeTemplate;
			RefreshInfo();
		}

		void RefreshInfo()
		{
			Player myMainPlayer = Global.MainMeManager. MainPlayer;
			Dictionary<int,long> myRouteTime= myMainPlayer.myRouteTime;
			long costTime = 0;
			long maxValue = 0;

			long nStartTime=0;

			// A start timestamp stored under this RouteID means the route is running, so the
			// finish button replaces the start button.
			if (myRouteTime.TryGetValue(myRouteTemplate.RouteID,out nStartTime)) 
			{
				GameObjectD.MySetActive(myStart.gameObject,false);
				GameObjectD.MySetActive(myFinish.gameObject,true);
				GameObjectD.MySetActive(myNewRouteGo,false);
				long nowTicks= System.DateTime.Now.Ticks;
				//航行时间，秒为单位
				costTime = (nowTicks-nStartTime)/TimeSpan.TicksPerSecond;		
				if(costTime>=maxCostTime)
				{
					GameObjectD.MySetActive(myRouteFullGo,true);
				}
				else
				{
					GameObjectD.MySetActive(myRouteFullGo,false);
				}
			}
			else
			{
				GameObjectD.MySetActive(myStart.gameObject,true);
				GameObjectD.MySetActive(myFinish.gameObject,false);
				GameObjectD.MySetActive(myNewRouteGo,true);
				GameObjectD.MySetActive(myRouteFullGo,false);
			}
			Player player=Global.MainMeManager.MainPlayer;

			// 判断是否解锁
			if (myRouteTemplate.MainChapter == -1 
				|| myMainPlayer.MyCompletedMainChapter > myRouteTemplate.MainChapter ||
		player.MyCompletedMainChapter==myRouteTemplate.MainChapter && player.MyCompletedSubChapter>=myRouteTemplate.SubChapter)
			{
				GameObjectD.MySetActive (myLockedIcon.gameObject, false);

				SetTextContent(myNameText,myRouteTemplate.Name);

				if(myRouteTime.TryGetValue(myRouteTemplate.RouteID,out nStartTime)) 
				{
					long nowTicks= System.DateTime.Now.Ticks;
					//航行时间，秒为单位
					costTime = (nowTicks-nStartTime)/TimeSpan.TicksPerSecond;	
					// maxValue is set only here. Locked or idle routes keep 0, so their resource
					// amounts below show 0.
					maxValue = Math.Min(costTime,maxCostTime);
					// The label uses uncapped costTime. Example: 90061 seconds shows as 25 hours 1
					// minute, while maxValue stays 86400.
					string strTime=string.Format("{0}小时{1}分",costTime/3600,costTime%3600/60);
					SetTextContent(myTimeText,strTime);
				}
				else
				{
					string strTime=string.Format("0小时0分");
					SetTextContent(myTimeText,strTime);
				}
			}
			else
			{
				GameObjectD.MySetActive (myLockedIcon.gameObject, true);
				// This overrides the new-route marker that the idle branch above may have turned
				// on, so a locked route never shows it.
				GameObjectD.MySetActive(myNewRouteGo,false);
				RoomTemplate roomTemplate = RoomD.Instance.GetRoomTemplate (myRouteTemplate.MainChapter, myRouteTemplate.SubChapter,RoomType.Chapter);
				string strTime=string.Format("通关{0}",roomTemplate.Chapter);
				SetTextContent(myUnLockText,strTime);
			}

			// Each entry holds [0], which is passed with the route ID to GetRouteRoleCountById,
			// [1] a sprite id and [2] a per-minute multiplier. Exactly two entries fill both
			// slots; any other count fills only slot A.
			List<List<int>> resourceLists = myRouteTemplate.Resource;
			if(resourceLists.Count==2)
			{
				List<int> resourceList = resourceLists[0];
				// Ids of 1000 and up load from the normal sprite folder, lower ids from the item
				// folder.
				if (resourceList[1] >= 1000) 
				{
					myItemAIcon.sprite = Resources.Load<Sprite> ("sprite/normal/normal_" + resourceList [1]);
				} 
				else 
				{
					myItemAIcon.sprite = Resources.Load<Sprite> ("sprite/item/item_" + resourceList [1]);
				}
				// Amount is whole minutes × [2] × role count. Example: 86400 s gives 1440 minutes;
				// with [2] = 2 and 3 roles it shows 8640.
				myItemAText.text=string.Format("{0}",(int)(maxValue/60) *resourceList[2]*player.GetRouteRoleCountById(myRouteTemplate.RouteID,resourceList[0]));

				resourceList = resourceLists[1];
				if (resourceList[1] >= 1000) 
				{
					myItemBIcon.sprite = Resources.Load<Sprite> ("sprite/normal/normal_" + resourceList [1]);
				} 
				else 
				{
					myItemBIcon.sprite = Resources.Load<Sprite> ("sprite/item/item_" + resourceList [1]);
				}
				myItemBText.text=string.Format("{0}",(int)(maxValue/60) *resourceList[2]*player.GetRouteRoleCountById(myRouteTemplate.RouteID,resourceList[0]));

				GameObjectD.MySetActive(myItemBIcon.gameObject,true);
			}
			else
			{
				List<int> resourceList = resourceLists[0];
				if (resourceList[1] >= 1000) 
				{
					myItemAIcon.sprite = Resources.Load<Sprite> ("sprite/normal/normal_" + resourceList[1]);
				} 
				else 
				{
					myItemAIcon.sprite = Resources.Load<Sprite> ("sprite/item/item_" + resourceList[1]);
				}
				myItemAText.text=string.Format("{0}",(int)(maxValue/60) *resourceList[2]*player.GetRouteRoleCountById(myRouteTemplate.RouteID,resourceList[0]));
				
				GameObjectD.MySetActive(myItemBIcon.gameObject,false);
			}
				
		}
		
		/// <summary>
		/// A missing Text target is skipped instead of throwing.
		/// </summary>
		private void SetTextContent(Text target,string content)
		{
			if(target!=null)
			{
				target.text=content;
			}
		}

		void OnClickStart()
		{
			// The template is null until SetRouteItem runs, so the click is ignored.
			if (myRouteTemplate == null)
				return;
			Player myMainPlayer = Global.MainMeManager. MainPlayer;
			Player player=Global.MainMeManager.MainPlayer;
			// 判断是否解锁
			if (myRouteTemplate.MainChapter == -1 
				|| myMainPlayer.MyCompletedMainChapter > myRouteTemplate.MainChapter ||
			    player.MyCompletedMainChapter==myRouteTemplate.MainChapter && player.MyCompletedSubChapter>=myRouteTemplate.SubChapter)
			{
				MyRouteFormation formation = GuiManager.Instance.Open(MyRouteFormation.GuiName) as MyRouteFormation;
				GameObjectD.MySetActive(formation.gameObject,true);
				formation.SetRouteFormation(myRouteTemplate);
			}
			else
			{

				// When locked, a 3-second notification names the chapter to clear.
				RoomTemplate roomTemplate = RoomD.Instance.GetRoomTemplate (myRouteTemplate.MainChapter, myRouteTemplate.SubChapter,RoomType.Chapter);
				SystemNotify  mysSystemNotify = GuiManager.Instance.Open (SystemNotify.GuiName) as SystemNotify;
				GameObjectD.MySetActive(mysSystemNotify.gameObject,true);
				mysSystemNotify.SetSystemNotify (string.Format("请先通关 {0} \n才能启用该航线 ", roomTemplate.Chapter), 3.0f);
			}
		}

		void OnClickFinish()
		{
			if(myRouteTemplate==null)
				return;

			// Finish opens the route info window for this template.
			MyRouteInfo myRouteInfo = GuiManager.Instance.Open(MyRouteInfo.GuiName) as MyRouteInfo;
			GameObjectD.MySetActive(myRouteInfo.gameObject,true);
			myRouteInfo.SetRouteInfo(myRouteTemplate);
		}
	}
}
