/*
 * One equipment shop slot. SetEquipMent stores a class id and redraws icon, quality, name, owned
 * count, type and price from the equipment template, or hides the slot for -1. Clicking the
 * background opens a detail window for a lazily created Equip. The buy button purchases directly
 * when the player can afford it.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;

namespace ClientLogic
{
	public class MyShopEquipItem : BaseGui
	{
		public Image myIcon;
		public Text myNameText;
		public Text myTypeText;
		public Text myNumText;
		public Image myQualityFlag;
		public Button myBackGround;
		public Button myBuyBtn;
		Text myPriceText;
		int myClassId;
		Equip myEquip;

		private void Awake()
		{
			myBackGround.onClick.AddListener(OnClickBtn);
			myBuyBtn.onClick.AddListener(OnClickBuyBtn);
			// The price label is the Text inside the buy button.
			myPriceText = myBuyBtn.GetComponentInChildren<Text>();
		}

		public void SetEquipMent(int classId=-1)
		{
			this.myClassId=classId;
			// The cached Equip is dropped on every assignment, so the detail view always matches
			// the current class id.
			this.myEquip=null;
			RefreshAttrib();	
		}

		void RefreshAttrib()
		{
			if(myClassId==-1)
			{
				GameObjectD.MySetActive (myBackGround.gameObject, false);
			}
			else
			{
				EquipTemplate temp = PropertyD.Instance.GetPropertyTemplate<EquipTemplate>(myClassId);
				GameObjectD.MySetActive (myBackGround.gameObject, true);
				myIcon.sprite = Resources.Load<Sprite>("sprite/equip/equip_"+temp.Icon);
				myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_"+(int)temp.Quality);
				SetTextContent(myNameText,temp.Name);
				// Shows how many of this equipment the player already owns.
				SetTextContent(myNumText,string.Format("{0}",Global.MainMeManager.MainPlayer.GetPropertyAmount(myClassId)));
				EquipTypeTemplate typeTemplate = PropertyD.Instance.GetEquipTypeTemplate(temp.Etype);
				SetTextContent(myTypeText,string.Format("{0}",typeTemplate.Name));


				SetTextContent(myPriceText,string.Format("{0}",temp.Price));
			}
		}

		private void SetTextContent(Text target,string content)
		{
			if(target!=null)
			{
				target.text=content;
			}
		}

		void OnClickBtn()
		{
			if (myEquip == null) {
				// The Equip is created on the first detail click and reused after that, until the
				// next SetEquipMent.
				myEquip = PropertyD.Instance.CreatePropertyEntity<Equip> (myClassId);
			}
			EquipSimpleInfo myEquipSimpleInfo=(EquipSimpleInfo)GuiManager.Instance.Open(EquipSimpleInfo.GuiName);
			myEquipSimpleInfo.SetEquipInfo(myEquip);
		}

		void OnClickBuyBtn()
		{
			// The purchase has no confirmation step; the money check alone decides whether it
			// happens.
			if(!Global.MainMeManager.MainPlayer.CanBuyProperty(myClassId))
			{
				SystemNotify.ShowNotify("金钱不足", 3.0f);
				return;
			}
			Global.MainMeManager.MainPlayer.BuyProperty(myClassId);
		}
	}
}
