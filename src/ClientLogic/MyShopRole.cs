/*
 * Ship shop screen that mirrors the equipment shop's scroll handling but is driven by role
 * updates. SetMyShopRole subscribes to OnRoleUpdated, loads the buyable role list and fills the
 * scroll. Each role update reloads the list and forces a redraw. RefreshRoleInfo updates money and
 * stock labels, resizes the scroll and redraws slots when forced or when scrolling is detected. It
 * re-runs itself every 0.1 s until the screen is inactive. OnDisable unsubscribes and Close saves
 * all game data.
 */
using UnityEngine;
using Common;
using UnityEngine.UI;
using System.Collections.Generic;



namespace ClientLogic
{
	public class MyShopRole : BaseGui
	{
		public static readonly string GuiName = "MyShopRole";

		public Button myReturnBtn;
		public Button myShopBtn;
		public Button myEquipBtn;
		public LoopVerticalScrollRect loopVerticalScrollRect;
		public Text MyShopRoleNum;
		public Text myMoneyText;
		public Button myInstructionsBtn;
		public GameObject myNewRoleGo;
		MyShopRoleItem[] MyShopRoleItems;
		ScrollIndexCallback1[] myScrollIndexCallback1s;
		/// <summary>
		/// Number of role slots in each scroll row.
		/// </summary>
		int perColCount = 5;
		List<int> myShopList = new List<int>();	//商店列表
		List<int> myItemIndexs = new List<int>();




		public override void Open ()
		{
			base.Open ();
			GuiManager.Instance.Open(PlayAudioShop.GuiName);
		}

		private void Awake()
		{
			myReturnBtn.onClick.AddListener(  OnClickReturn );
			myShopBtn.onClick.AddListener(  OnClickShop );
			myEquipBtn.onClick.AddListener( OnClickEquip );
			myInstructionsBtn.onClick.AddListener(OnClickInstructions);
		}
		
		public void SetMyShopRole()
		{
			Player player= Global.MainMeManager.Player;	
			if(player!=null)
			{
				// Removing before adding keeps a single subscription.
				player.OnRoleUpdated -= OnShopRoleUpdated;
				player.OnRoleUpdated += OnShopRoleUpdated;
			}
		
			// The list must be loaded before RefreshRoleInfo so the stock count and row count
			// match it.
			RefreshRoleList ();
			// This is not forced, but the first fill still happens because the empty cached index
			// list fails IsItemChanged's count check whenever cells exist.
			RefreshRoleInfo (false);
		}
		
		void OnShopRoleUpdated()
		{
			RefreshRoleList ();
			RefreshRoleInfo (true);
		}

		void RefreshRoleInfo(bool force=false)
		{
			// An inactive screen returns before rescheduling, which stops the 0.1 s polling.
			if (!gameObject.activeInHierarchy)
				return;
			myMoneyText.text=string.Format("{0}",Global.MainMeManager.MainPlayer.GetPropertyAmount(Const.MONEY_CLASS_ID));
			int iconCount = myShopList.Count;
			MyShopRoleNum.text=string.Format("库存舰船数 {0}",iconCount);
			// Rows rounded up. Example: 7 roles give 6/5+1 = 2 rows; 0 roles still give 1 row of
			// empty slots.
			int totalCount = (iconCount-1)/perColCount +1;
			if(loopVerticalScrollRect==null)
				return;
			if(loopVerticalScrollRect.totalCount!=totalCount )
			{
				loopVerticalScrollRect.totalCount = totalCount;
				loopVerticalScrollRect.RefillCells(0);
			}
			RefreshItem(force);

			// Each pass queues the next unforced pass.
			JobManager.Instance.AddJobEventHandler(0.1f,ob=>{RefreshRoleInfo(false);});
		}
	
		void OnDisable()
		{
			Player player = Global.MainMeManager.Player;
			if(player!=null)
			{
				player.OnRoleUpdated -= OnShopRoleUpdated;
			}
		}

		void OnClickReturn()
		{
			Close();
			GuiManager.Instance.Open(MainGui.GuiName);
		}

		void OnClickShop()
		{
		}
		
		void OnClickEquip()
		{
			Close();
			BaseGui gui = GuiManager.Instance.Open(MyShopEquip.GuiName);
			GameObjectD.MySetActive(gui.gameObject,true);
			(gui as MyShopEquip).SetMyShopEquip();
			// Sets IsShopRole to false when switching to the equipment shop.
			Global.MainMeManager.MainPlayer.IsShopRole=false;
		}
		
		void OnClickInstructions()
		{
			MyInstructions myInstructions=GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
			myInstructions.SetMyInstructions("Role1");
		}
		
		void RefreshRoleList()
		{
			myShopList = Global.MainMeManager.Player.GetCanBuyRoleList();
			// The new-role marker is shown whenever at least one role can be bought.
			GameObjectD.MySetActive(myNewRoleGo,(myShopList.Count>0));
		}
		
		/// <summary>
		/// Returns true and replaces the cached indices when the row count differs or any
		/// overlapping index differs.
		/// </summary>
		bool IsItemChanged()
		{
			myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
			int nCountindex=0;
			bool bChanged = false;
			int count1= myItemIndexs.Count;
			int count2 = myScrollIndexCallback1s.Length;
			List<int> _myItemIndexs = new List<int>();
			foreach(ScrollIndexCallback1 item in myScrollIndexCallback1s)
			{
				_myItemIndexs.Add(item.myIndex);
				if(count1>nCountindex && myItemIndexs[nCountindex]!=_myItemIndexs[nCountindex])
					bChanged=true;
				nCountindex++;
			}
			
			if (count1!=count2) 
			{
				myItemIndexs = _myItemIndexs;
				return true;
			}
			
			if (bChanged) 
			{
				myItemIndexs = _myItemIndexs;
			}
			return bChanged;
		}
		
		void RefreshItem(bool force=false)
		{
			if (!force && !IsItemChanged()) {
				return;
			}
			RefreshItemInteral();
		}
		
		void RefreshItemInteral()
		{
			myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
			
			int iconCount = myShopList.Count;
			MyShopRoleItem shopItem;
			MyShopRoleItem[] shopItems;
			foreach(ScrollIndexCallback1 item in myScrollIndexCallback1s)
			{
				shopItems = item.GetComponentsInChildren<MyShopRoleItem>(true);
				for(int i=0;i<perColCount;i++)
				{
					// Example: row 1, slot 4 maps to list index 1*5+4 = 9. Indices past the list
					// end become empty slots.
					int nIndex = item.myIndex*perColCount+i;
					shopItem = shopItems[i];
					GameObjectD.MySetActive(shopItem.gameObject,true);
					if(nIndex<iconCount)
					{
						shopItem.SetShopRole(myShopList[nIndex]);
					}
					else
					{
						shopItem.SetShopRole();
					}
				}
			}
			
		}
		
		private void SetTextContent(Text target,string content)
		{
			if(target!=null)
			{
				target.text=content;
			}
		}


		public override void Close ()
		{
			base.Close ();
			MyGameSaveD.Instance.SaveAllData();
		}
	}
}
