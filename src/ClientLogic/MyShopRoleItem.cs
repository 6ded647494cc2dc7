/*
 * One ship shop slot. SetShopRole stores a class id and redraws model, stars, quality, name, type
 * and price from the role template. It also shows a duty badge derived from the template's
 * equipment types, or hides the slot for -1. The background click opens role attributes for a
 * lazily generated Role. The buy button asks for confirmation before checking money and buying.
 */
using UnityEngine;
using UnityEngine.UI;

using Common;

namespace ClientLogic
{
	public class MyShopRoleItem : BaseGui
	{
		public Image myIcon;
		public Image myStars;
		public Image myQualityFlag;
		public Text myNameText;
		public Text myTypeText;
		public Button myBackGround;
		public Button myBuyBtn;
		public GameObject myDutyBG;
		public Text myDuty;
		Text myPriceText;
		int myClassId;
		Role myRole;

		private void Awake()
		{
			myBackGround.onClick.AddListener(OnClickBtn);
			myBuyBtn.onClick.AddListener(OnClickBuyBtn);
			myPriceText = myBuyBtn.GetComponentInChildren<Text>();
		}
		
		public void SetShopRole(int classId=-1)
		{
			// A generated Role is kept while the class id stays the same, so repeated refreshes
			// reuse it.
			if(this.myClassId!=classId)
			{
				this.myRole=null;
			}
			this.myClassId=classId;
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
				RoleTemplate temp = RoleDataD.Instance.GetRoleTemplate(myClassId);
				GameObjectD.MySetActive (myBackGround.gameObject, true);
				myIcon.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_"+temp.Model);
				// The stars sprite is chosen by the template's MainChapter.
				myStars.sprite = Resources.Load<Sprite>("sprite/normal/stars_"+temp.MainChapter);
				myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_"+(int)temp.Rare);
				SetTextContent(myNameText,temp.Name);
				RoleTypeTemplate typeTemplate = RoleDataD.Instance.GetRoleTypeTemplate(temp.Rtype);
				SetTextContent(myTypeText,string.Format("{0}",typeTemplate.Name));
				SetTextContent(myPriceText,string.Format("{0}",temp.Price));	
				bool isSubRole = false;
				// The first element of each EquipGroup entry is looked up as an equipment type id.
				foreach(var kv in temp.EquipGroup)
				{
					EquipTypeTemplate equipTemplate=PropertyD.Instance.GetEquipTypeTemplate(kv[0]);
					if(equipTemplate.IsAntiSub()){
						isSubRole=true;
						break;
					}
				}
				bool isServiceRole=false;
				foreach(var kv in temp.EquipGroup)
				{
					EquipTypeTemplate equipTemplate=PropertyD.Instance.GetEquipTypeTemplate(kv[0]);
					if(equipTemplate.IsService()){
						isServiceRole=true;
						break;
					}
				}
				bool isSupplyRole=false;
				foreach(var kv in temp.EquipGroup)
				{
					EquipTypeTemplate equipTemplate=PropertyD.Instance.GetEquipTypeTemplate(kv[0]);
					if(equipTemplate.IsSupply()){
						isSupplyRole=true;
						break;
					}
				}
				// The badge background is shown only if at least one duty matched.
				GameObjectD.MySetActive (myDutyBG, isSubRole||isServiceRole||isSupplyRole);
				// The checks run in order and later ones overwrite the text, so supply wins over
				// repair, and repair over anti-submarine.
				if(isSubRole) {SetTextContent(myDuty,"反潜");}
				if(isServiceRole) {SetTextContent(myDuty,"维修");}
				if(isSupplyRole) {SetTextContent(myDuty,"补给");}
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
			// Empty slots ignore clicks.
			if(myClassId==-1)
				return;
			MyRoleAttrib myRoleAttrib=GuiManager.Instance.Open(MyRoleAttrib.GuiName) as MyRoleAttrib;
			GameObjectD.MySetActive(myRoleAttrib.gameObject,true);
			if (myRole == null) {
				// The Role is generated once from the class id string with the values 1 and 0,
				// then reused.
				myRole = Singleton<CombatInfoManager>.getInstance ().GenerateRole (false, new RoleCreateInfo (myClassId.ToString (), 1, 0));
			}
			myRoleAttrib.SetRoleAttrib (myRole, true);
		}

		void OnClickBuyBtn()
		{
			RoleTemplate temp = RoleDataD.Instance.GetRoleTemplate(myClassId);
			string strContent = string.Format("是否花费{0}金币购买{1}？",temp.Price,temp.Name);
			// Money is checked inside the confirm callback, so it reflects the balance at
			// confirmation time. Cancel does nothing.
			MessageBox.ShowMsg (strContent,
			                    () => 
			                    {
				if(!Global.MainMeManager.MainPlayer.CanBuyRole(myClassId))
				{
					SystemNotify.ShowNotify("金钱不足", 3.0f);
					return;
				}
				// The cost notice is shown just before BuyRole is called.
				SystemNotify.ShowNotify(string.Format("消耗金币{0}",temp.Price),2.0f);
				Global.MainMeManager.MainPlayer.BuyRole(myClassId);
			},
			() => 
			{
			});
		}
	}
}
