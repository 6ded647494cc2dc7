/*
 * Shows one piece of equipment offered for a role's equipment slot, and installs it when the entry
 * is clicked. SetEquipMent stores the role, the equipment and the slot index, then redraws the
 * entry: icon, quality, stat texts, warning flags, and attribute lines built from the template's
 * non-zero fields. The background button runs OnClickBtn. It asks the role whether the equipment
 * fits that slot, then either shows a notification or passes the install to the player's DoEquip.
 * A null equipment hides the entry and makes clicks do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using System;
using UnityEngine.UI;

namespace ClientLogic
{
	//装备槽控件
    public class MyRoleEquipItem : BaseGui
    {
        public Image myIcon;
        public Text myNameText;
        public Text myAttackText;
        public Text myShotText;
        public Text myCostText;
        public Text myWeightText;
        public Text myNumText;
        public Button myBackGround;

		public Image myAmountFlag;//超出拥有数标志
		public Image myWeightFlag;//超过最大载重标志
		public Image mySameFlag;//已装备标志
		public Image myQualityFlag;
		public GameObject MyWeaponGameObject;
        public GameObject MyAttriGameObject;
		public List<Text> MyAttriTextList;

        /// <summary>
        /// Set together by SetEquipMent; the flags and the click handler both need the role and the
        /// slot index to judge this equipment against that slot.
        /// </summary>
        private Role myRole;
        private Equip myEquip;
        private int myEquipmentIndex;

        private void Awake()
        {
            // The listener is wired once per instance, so repeated SetEquipMent calls reuse the
            // same handler with the newest stored state.
            myBackGround.onClick.AddListener(OnClickBtn);
        }

        //设置装备界面刷新
        public void SetEquipMent(Role role, Equip equip,int index)
        {
            // The three values are stored before the redraw because RefreshAttrib and OnClickBtn
            // read only these fields, not parameters.
            myRole = role;
            myEquip = equip;
            myEquipmentIndex = index;
            RefreshAttrib();
        }

        //刷新装备界面
        private void RefreshAttrib()
        {
            // A null equipment hides the whole entry by hiding its background button, and returns
            // before any template access that would dereference null.
            if (myEquip == null)
            {
                GameObjectD.MySetActive(myBackGround.gameObject, false);
                return;
            }
            else
            {
                GameObjectD.MySetActive(myBackGround.gameObject, true);
				// Weapons show the weapon stat block; every other main type shows the attribute
				// text block instead.
				if ( myEquip.EquipTemplate.MainType == (int)EquipMainClass.Weapon)
				{
					GameObjectD.MySetActive(MyWeaponGameObject,true);
					GameObjectD.MySetActive(MyAttriGameObject,false);
				}else
				{
					GameObjectD.MySetActive(MyWeaponGameObject,false);
					GameObjectD.MySetActive(MyAttriGameObject,true);
				}

				// Sprites are looked up by path built from the icon and the numeric quality, e.g.
				// quality 3 loads "sprite/normal/quality_3".
				myIcon.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myEquip.Icon);
				myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)myEquip.Quality);

				SetTextContent(myNameText, myEquip.Name);
				SetTextContent(myNumText, string.Format("{0}", myEquip.Amount));
				SetTextContent(myAttackText, string.Format("{0}", myEquip.Attack));
				SetTextContent(myCostText, string.Format("{0}", myEquip.Cost));
				SetTextContent(myShotText, string.Format("{0}", myEquip.Shots));
				SetTextContent(myWeightText, string.Format("{0}", myEquip.Weight));

				// Each flag is shown only when the role reports that condition for this equipment
				// in this slot index.
				GameObjectD.MySetActive(myWeightFlag.gameObject, myRole.IsOverweight(myEquip, myEquipmentIndex));
				GameObjectD.MySetActive(myAmountFlag.gameObject, myRole.IsAmountLess(myEquip, myEquipmentIndex));
				GameObjectD.MySetActive(mySameFlag.gameObject, myRole.IsSame(myEquip,myEquipmentIndex));

				List<string> attribList = new List<string>();
				if(myEquip.EquipTemplate.Hp != 0)
				{
					attribList.Add(string.Format("生命 {0}",myEquip.EquipTemplate.Hp));
				}
				if(myEquip.EquipTemplate.Defend != 0)
				{
					attribList.Add( string.Format("防御 {0}",myEquip.EquipTemplate.Defend));
				}
				if(myEquip.EquipTemplate.Hitrate != 0)
				{
					attribList.Add(string.Format("命中 {0}",myEquip.EquipTemplate.Hitrate));
				}
				if(myEquip.EquipTemplate.Dodge != 0)
				{
					attribList.Add(string.Format("闪避 {0}",myEquip.EquipTemplate.Dodge));
				}
				if(myEquip.EquipTemplate.Load != 0)
				{
					attribList.Add(string.Format("载重 {0}",myEquip.EquipTemplate.Load));
				}
				if(myEquip.EquipTemplate.Ammo != 0)
				{
					attribList.Add(string.Format("载弹 {0}",myEquip.EquipTemplate.Ammo));
				}
				if(myEquip.EquipTemplate.Intercept != 0)
				{
					attribList.Add(string.Format("拦截 {0}",myEquip.EquipTemplate.Intercept));
				}
				if(myEquip.EquipTemplate.Move != 0)
				{
					attribList.Add(string.Format("移动+1格",myEquip.EquipTemplate.Move));
				}
				// Each ExtraClass check below is independent, so a class that meets more than one
				// condition appends the lines of every branch it meets.
				if(myEquip.EquipTemplate.ExtraValue != 0)
				{
					if(myEquip.EquipTemplate.ExtraClass == EquipExtraClass.AIRCTRL)
					{
						attribList.Add(string.Format("制空 {0}",myEquip.EquipTemplate.ExtraValue));
					}
					if(myEquip.EquipTemplate.ExtraClass == EquipExtraClass.ANTIAIR)
					{
						attribList.Add(string.Format("防空 {0}",myEquip.EquipTemplate.ExtraValue));
					}
					if(myEquip.EquipTemplate.ExtraClass == EquipExtraClass.ANTITROP)
					{
						attribList.Add(string.Format("防雷 {0}",myEquip.EquipTemplate.ExtraValue));
					}
					if(myEquip.EquipTemplate.ExtraClass >= EquipExtraClass.ANTIAIRONLY 
						&& myEquip.EquipTemplate.ExtraClass <= EquipExtraClass.NIGHTFIGHTER)
					{
						attribList.Add(string.Format("输出+{0}",myEquip.EquipTemplate.ExtraValue));
						attribList.Add(string.Format("弹耗+{0}%",myEquip.EquipTemplate.ExtraValue));
					}
					if(myEquip.EquipTemplate.ExtraClass == EquipExtraClass.FUELCOST && myEquip.EquipTemplate.ExtraValue > 0)
					{
						attribList.Add(string.Format("油耗+{0}",myEquip.EquipTemplate.ExtraValue));
					}
					// A negative value already carries its sign, so ExtraValue -5 gives "油耗-5"
					// with no plus sign.
					if(myEquip.EquipTemplate.ExtraClass == EquipExtraClass.FUELCOST && myEquip.EquipTemplate.ExtraValue < 0)
					{
						attribList.Add(string.Format("油耗{0}",myEquip.EquipTemplate.ExtraValue));
					}
					if(myEquip.EquipTemplate.ExtraClass == EquipExtraClass.RANGEAIR)
					{
						attribList.Add(string.Format("射程+{0}",myEquip.EquipTemplate.ExtraValue));
						attribList.Add(string.Format("射数+30%"));
						attribList.Add(string.Format("弹耗+30%"));
					}
					if(myEquip.EquipTemplate.ExtraClass == EquipExtraClass.RANGEGUN)
					{
						attribList.Add(string.Format("射程+{0}",myEquip.EquipTemplate.ExtraValue));
						// The ammo cost percent is fifty times the range bonus, e.g. ExtraValue 2
						// gives "射程+2" and "弹耗+100%".
						attribList.Add(string.Format("弹耗+{0}%",myEquip.EquipTemplate.ExtraValue * 50));
					}
					if(myEquip.EquipTemplate.ExtraClass == EquipExtraClass.RANGEFISH)
					{
						attribList.Add(string.Format("射程+{0}",myEquip.EquipTemplate.ExtraValue));
						attribList.Add(string.Format("弹耗+{0}%",myEquip.EquipTemplate.ExtraValue * 50));	
					}
					if(myEquip.EquipTemplate.ExtraClass >= EquipExtraClass.MAINLINE)
					{
						attribList.Add(string.Format("攻击+{0}",myEquip.EquipTemplate.ExtraValue));
						attribList.Add(string.Format("弹耗+{0}%",myEquip.EquipTemplate.ExtraValue));
					}
				}

				// Lines fill the text slots in order; lines beyond the slot count are dropped, and
				// unused slots are cleared so stale text from an earlier equipment does not
				// remain.
				for (int i = 0; i < MyAttriTextList.Count; i++)
				{
					MyAttriTextList[i].text = i < attribList.Count ? attribList[i] : string.Empty;
				}
			}
        }

        //设置字段
        private void SetTextContent(Text target, string content)
        {
            // Missing text references are skipped so a layout without some stat fields still
            // refreshes.
            if (target != null)
                target.text = content;
        }

        //显示详情
        public void OnClickBtn()
        {
            if (myEquip == null)
            {
                return;
            }
            // When the role refuses the install, each failing condition below (type, amount,
            // weight) is checked in turn and calls SetSystemNotify, and nothing is equipped.
            if (!myRole.CanEquip(myEquip, myEquipmentIndex))
            {
                SystemNotify systemNotify = GuiManager.Instance.Open(SystemNotify.GuiName) as SystemNotify;
                GameObjectD.MySetActive(systemNotify.gameObject, true);

                // The type check compares the equipment type against the role's list of accepted
                // types.
                if (!myRole.equipTypes.Contains(myEquip.Type))
                {
                    systemNotify.SetSystemNotify("装备类型与装备槽类型不匹配，无法安装", 3);
                }

                if (myRole.IsAmountLess(myEquip, myEquipmentIndex))
                {
                    systemNotify.SetSystemNotify("数量不足，无法安装", 3);
                }

                if (myRole.IsOverweight(myEquip, myEquipmentIndex))
                {
                    systemNotify.SetSystemNotify("装备过重，无法安装", 3);

                }
                return;
            }
            // Only reached when CanEquip passes.
            myRole.myPlayer.DoEquip(myRole, myEquip, myEquipmentIndex);
        }
    }
}
