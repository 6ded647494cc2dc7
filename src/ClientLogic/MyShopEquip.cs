/*
 * Equipment shop screen built on a looping vertical scroll whose row cells each hold perColCount
 * item slots. SetMyShopEquip subscribes to the player's item updates, loads the equipment list for
 * the player's buyable chapter and forces a redraw. RefreshEquipInfo updates money and stock
 * labels and resizes the scroll. It redraws the slots when forced or when IsItemChanged sees the
 * visible rows move, then re-runs itself every 0.1 s until the screen is inactive. OnDisable
 * removes the subscription, and Close saves all game data.
 */
using UnityEngine;
using Common;
using UnityEngine.UI;
using System.Collections.Generic;



namespace ClientLogic
{
	public class MyShopEquip : BaseGui
	{
		public static readonly string GuiName = "MyShopEquip";

		public Button myReturnBtn;
		public Button myShopBtn;
		public Button myEquipBtn;
		public Text myMoneyText;
		public LoopVerticalScrollRect loopVerticalScrollRect;
		public Text MyShopEquipNum;
		public Button myInstructionsBtn;
		public GameObject myNewRoleGo;
		MyShopEquipItem[] MyShopEquipItems;
		ScrollIndexCallback1[] myScrollIndexCallback1s;
		/// <summary>
		/// Number of item slots in each scroll row.
		/// </summary>
		int perColCount = 5;

		List<int> myShopList = new List<int>();	//商店列表
		/// <summary>
		/// The myIndex of every row cell at the last check, used to detect scrolling.
		/// </summary>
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
		
		public void SetMyShopEquip()
		{
			Player player = Global.MainMeManager.Player;
			if(player!=null)
			{
				// Removing before adding keeps a single subscription however often this is called.
				player.OnItemUpdated -= OnShopItemUpdated;
				player.OnItemUpdated += OnShopItemUpdated;
			}
			GameObjectD.MySetActive(myNewRoleGo,player.HasNewShopRole());
			myShopList = PropertyD.Instance.GetShopEquipByChapter(player.GetCanBuyMainChapter()); 
			RefreshInfo();
		}

		void RefreshInfo()
		{
			RefreshEquipInfo (true);
		}
		
		void OnShopItemUpdated()
		{
			RefreshEquipInfo (true);
		}
		
		void RefreshEquipInfo(bool force=false)
		{
			// Returning here also skips the rescheduling below, which ends the 0.1 s polling chain
			// once the screen is hidden.
			if (!gameObject.activeInHierarchy)
				return;
			myMoneyText.text=string.Format("{0}",Global.MainMeManager.MainPlayer.GetPropertyAmount(Const.MONEY_CLASS_ID));
			int iconCount = myShopList.Count;
			MyShopEquipNum.text=string.Format("库存装备种类 {0}",iconCount);
			// Rows needed, rounded up. Example: 12 items give 11/5+1 = 3 rows; 0 items give -1/5+1
			// = 1 row, since integer division truncates toward zero.
			int totalCount = (iconCount-1)/perColCount +1;
			if(loopVerticalScrollRect==null)
				return;
			// The cells are refilled, from row 0, only when the row count changes.
			if(loopVerticalScrollRect.totalCount!=totalCount )
			{
				loopVerticalScrollRect.totalCount = totalCount;
				loopVerticalScrollRect.RefillCells(0);
			}
			RefreshItem(force);
			
			// Each pass schedules the next with force false, so between item events only scrolling
			// causes a redraw.
			JobManager.Instance.AddJobEventHandler(0.1f,ob=>{RefreshEquipInfo(false);});
		}
		
		/// <summary>
		/// Collects the current row indices and returns true if their count differs from the cached
		/// list or any overlapping position differs. In either case it replaces the cache.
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
				// Only positions that exist in both lists are compared; a length difference is
				// handled by the count check below.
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
			MyShopEquipItem shopItem;
			MyShopEquipItem[] shopItems;
			foreach(ScrollIndexCallback1 item in myScrollIndexCallback1s)
			{
				// Each row cell is expected to contain at least perColCount MyShopEquipItem
				// children.
				shopItems = item.GetComponentsInChildren<MyShopEquipItem>(true);
				for(int i=0;i<perColCount;i++)
				{
					// Slot position in the list. Example: row 2, slot 3 gives 2*5+3 = 13.
					int nIndex = item.myIndex*perColCount+i;
					shopItem = shopItems[i];
					GameObjectD.MySetActive(shopItem.gameObject,true);
					if(nIndex<iconCount)
					{
						shopItem.SetEquipMent(myShopList[nIndex]);
						
					}
					else
					{
						// The default class id of -1 turns the slot into a hidden empty slot.
						shopItem.SetEquipMent();
					}
				}
			}
			
		}
		
		void OnDisable()
		{
			Player player = Global.MainMeManager.Player;
			if(player!=null)
			{
				player.OnItemUpdated -= OnShopItemUpdated;
			}
		}
		
		void OnClickReturn()
		{
			Close();
			GuiManager.Instance.Open(MainGui.GuiName);
		}
		
		void OnClickShop()
		{
			Close();
			BaseGui gui = GuiManager.Instance.Open(MyShopRole.GuiName);
			GameObjectD.MySetActive(gui.gameObject,true);
			(gui as MyShopRole).SetMyShopRole();
			// Sets IsShopRole to true when switching to the role shop.
			Global.MainMeManager.MainPlayer.IsShopRole=true;
		}

		void OnClickEquip()
		{
		}
		
		void OnClickInstructions()
		{
			MyInstructions myInstructions=GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
			myInstructions.SetMyInstructions("Role2");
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
			// Game data is saved every time the shop closes.
			MyGameSaveD.Instance.SaveAllData();
		}
	}
}
