/*
 * Shows one equipment or item in a recycle dialog, lets the user choose how many copies to break
 * down, and reports the resources gained. SetPropertyEntityInfo must run before any button is
 * used, because it stores the entity and the owned count that the add, subtract and recycle
 * handlers and SetRecycleInfo all read. The add and subtract handlers keep recycleAmount cycling
 * within 1..equipAmount, and each change refreshes the preview. SetRecycleInfo builds that preview
 * by multiplying the entity's recycle template fields by the chosen count. The recycle button
 * sends the entity and count to the main player, builds a notice from the same products, and
 * closes the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class EquipRecycle : BaseGui
    {
        public static readonly string GuiName = "EquipRecycle";

        public Button myReturnBtn;
        public Image myIcon;
        public Text myNameText;
        public Text myTypeText;
        public Text myAccessText;
        public Text myAttackText;
        public Text myCostText;
        public Text myShotRangeText;
        public Text myAttackNumText;
        public Text myWeightText;
        public Text ButtonTip;
        public Image myQualityFlag;
        public GameObject myWeaponBack;
        public GameObject myArmorBack;
        /// <summary>
        /// Fixed set of label slots that are filled in order with the attribute lines built in
        /// SetPropertyEntityInfo.
        /// </summary>
        public List<Text> MyAttriTextList;
        public Text myItemDesc;
        // 弹出框里面的item
        public Button myBtnAddAmount;
        public Button myBtnSubAmount;
        public Button myRecycleAmount;
        public Text myEquipAmount;
        public Text myItem1Amount;
        public Text myItem3Amount;
        public Text myItem4Amount;
        public Text myItem5Amount;
        public Text myEquipSurplusAmount;

        /// <summary>
        /// Owned count, copied from the entity during setup. It is the upper bound for
        /// recycleAmount and the base for the remaining-count label.
        /// </summary>
        int equipAmount;
        /// <summary>
        /// SetPropertyEntityInfo resets this to 1, so a count chosen for an earlier entity does not
        /// carry over.
        /// </summary>
        int recycleAmount = 1;    // 默认分解数量是1

        /// <summary>
        /// Entity on display. It stays null until SetPropertyEntityInfo runs, and SetRecycleInfo
        /// and OnBtnRecycleClick both read its ClassId.
        /// </summary>
        Common.PropertyEntity myPropertyEntity;

        /// <summary>
        /// The listeners are added in Awake, which runs once per component, rather than in Open,
        /// which may run many times.
        /// </summary>
        void Awake()
        {
            this.myReturnBtn.onClick.AddListener(this.Close);
            myBtnAddAmount.onClick.AddListener(OnBtnAddClick);
            myBtnSubAmount.onClick.AddListener(OnBtnSubClick);
            myRecycleAmount.onClick.AddListener(OnBtnRecycleClick);
        }

        public override void Open()
        {
            base.Open();
        }

        public void SetPropertyEntityInfo(Common.PropertyEntity propertyEntity)
        {
            myPropertyEntity = propertyEntity;

            equipAmount = propertyEntity.Amount;
            recycleAmount = 1;

            // Equipment is checked first. An entity that is neither equipment nor item keeps
            // whatever visuals were shown before, but the recycle preview below is still
            // refreshed.
            if (myPropertyEntity.IsEquip)
            {
                Equip equip = myPropertyEntity as Equip;

                // The two backdrop objects get opposite conditions: one for the main-gun type and
                // the other for every other type.
                GameObjectD.MySetActive(myWeaponBack, equip.EquipTemplate.MainType == (int)Common.EquipType.主炮);
                GameObjectD.MySetActive(myArmorBack, !(equip.EquipTemplate.MainType == (int)Common.EquipType.主炮));
                GameObjectD.MySetActive(this.myQualityFlag.gameObject, true);
                GameObjectD.MySetActive(this.myTypeText.gameObject, true);

                this.myIcon.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + equip.Icon);
                this.myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)equip.Quality);
                // Quality is compared as an int against QT_CYAN. A value above it gets the
                // cautionary label, and a value equal to or below it gets the plain label.
                SetTextContent(ButtonTip, (int)equip.Quality > (int)Common.QualityType.QT_CYAN ? "谨慎分解！" : "分解");
                SetTextContent(this.myNameText, equip.Name);
                SetTextContent(this.myTypeText, equip.EquipTypeName);
                SetTextContent(this.myAccessText, equip.EquipAccess);
                SetTextContent(this.myItemDesc, equip.EquipDesc);
                SetTextContent(this.myAttackText, string.Format("攻击 {0}", equip.Attack));
                SetTextContent(this.myCostText, string.Format("弹耗 {0}", equip.Cost));
                SetTextContent(this.myShotRangeText, string.Format("射程 {0}~{1}", equip.RangeMin, equip.RangeMax));
                SetTextContent(this.myAttackNumText, string.Format("射数 {0}", equip.Shots));
                SetTextContent(this.myWeightText, string.Format("重量 {0}", equip.Weight));

                // Attribute lines are added in a fixed order, and only for template stats that are
                // nonzero. Slot positions therefore shift with each equipment: if Hp is 0, Defend
                // takes the first slot.
                List<string> strList = new List<string>();
                if (equip.EquipTemplate.Hp != 0)
                {
                    strList.Add(string.Format("生命 {0}", equip.EquipTemplate.Hp));
                }
                if (equip.EquipTemplate.Defend != 0)
                {
                    strList.Add(string.Format("防御 {0}", equip.EquipTemplate.Defend));
                }
                if (equip.EquipTemplate.Hitrate != 0)
                {
                    strList.Add(string.Format("命中 {0}", equip.EquipTemplate.Hitrate));
                }
                if (equip.EquipTemplate.Dodge != 0)
                {
                    strList.Add(string.Format("闪避 {0}", equip.EquipTemplate.Dodge));
                }
                if (equip.EquipTemplate.Load != 0)
                {
                    strList.Add(string.Format("载重 {0}", equip.EquipTemplate.Load));
                }
                if (equip.EquipTemplate.Ammo != 0)
                {
                    strList.Add(string.Format("载弹 {0}", equip.EquipTemplate.Ammo));
                }
                if (equip.EquipTemplate.Intercept != 0)
                {
                    strList.Add(string.Format("拦截 {0}", equip.EquipTemplate.Intercept));
                }
                if (equip.EquipTemplate.Move != 0)
                {
                    strList.Add(string.Format("移动 +1格", equip.EquipTemplate.Move));
                }
                // The bonus lines depend on ExtraValue being nonzero. Every check below tests the
                // same ExtraClass, so at most one class matches. Some classes add one line and
                // others add two.
                if (equip.EquipTemplate.ExtraValue != 0)
                {
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.AIRCTRL)
                    {
                        strList.Add(string.Format("制空 {0}", equip.EquipTemplate.ExtraValue));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.ANTIAIR)
                    {
                        strList.Add(string.Format("防空 {0}", equip.EquipTemplate.ExtraValue));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.ANTITROP)
                    {
                        strList.Add(string.Format("防雷 {0}", equip.EquipTemplate.ExtraValue));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.CARRIER)
                    {
                        strList.Add(string.Format("航空输出 +{0}%", equip.EquipTemplate.ExtraValue));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.CANNON)
                    {
                        strList.Add(string.Format("大炮输出 +{0}%", equip.EquipTemplate.ExtraValue));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.FISH)
                    {
                        strList.Add(string.Format("鱼雷输出 +{0}%", equip.EquipTemplate.ExtraValue));
                    }
                    // Fuel cost is split by sign. A positive value gets an explicit "+", and a
                    // negative value keeps its own minus from formatting. For example, 10 gives
                    // "油耗 +10%" and -10 gives "油耗 -10%".
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.FUELCOST && equip.EquipTemplate.ExtraValue > 0)
                    {
                        strList.Add(string.Format("油耗 +{0}%", equip.EquipTemplate.ExtraValue));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.FUELCOST && equip.EquipTemplate.ExtraValue < 0)
                    {
                        strList.Add(string.Format("油耗 {0}%", equip.EquipTemplate.ExtraValue));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.RANGEAIR)
                    {
                        strList.Add(string.Format("航空射程 +{0}", equip.EquipTemplate.ExtraValue));
                        strList.Add(string.Format("航空输出 +30%"));
                    }
                    // The range bonuses for gun and torpedo scale the second line by 50. For
                    // example, ExtraValue 2 shows "+2" range and "+100%" ammo cost.
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.RANGEGUN)
                    {
                        strList.Add(string.Format("大炮射程 +{0}", equip.EquipTemplate.ExtraValue));
                        strList.Add(string.Format("大炮弹耗 +{0}%", equip.EquipTemplate.ExtraValue * 50));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.RANGEFISH)
                    {
                        strList.Add(string.Format("鱼雷射程 +{0}", equip.EquipTemplate.ExtraValue));
                        strList.Add(string.Format("鱼雷弹耗 +{0}%", equip.EquipTemplate.ExtraValue * 50));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.RANGEMISSILE)
                    {
                        strList.Add(string.Format("导弹射程 +{0}", equip.EquipTemplate.ExtraValue));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.RANGERAY)
                    {
                        strList.Add(string.Format("激光射程 +{0}", equip.EquipTemplate.ExtraValue));
                    }
                    // The damage classes use ExtraValue unscaled for both the attack line and the
                    // cost line.
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.DAMAGEAIR)
                    {
                        strList.Add(string.Format("航空攻击 +{0}", equip.EquipTemplate.ExtraValue));
                        strList.Add(string.Format("航空弹耗 +{0}%", equip.EquipTemplate.ExtraValue));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.DAMAGEGUN)
                    {
                        strList.Add(string.Format("大炮攻击 +{0}", equip.EquipTemplate.ExtraValue));
                        strList.Add(string.Format("大炮弹耗 +{0}%", equip.EquipTemplate.ExtraValue));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.DAMAGEFISH)
                    {
                        strList.Add(string.Format("鱼雷攻击 +{0}", equip.EquipTemplate.ExtraValue));
                        strList.Add(string.Format("鱼雷弹耗 +{0}%", equip.EquipTemplate.ExtraValue));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.DAMAGEMISSILE)
                    {
                        strList.Add(string.Format("导弹攻击 +{0}", equip.EquipTemplate.ExtraValue));
                        strList.Add(string.Format("导弹弹耗 +{0}%", equip.EquipTemplate.ExtraValue));
                    }
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.DAMAGERAY)
                    {
                        strList.Add(string.Format("激光攻击 +{0}", equip.EquipTemplate.ExtraValue));
                        strList.Add(string.Format("激光弹耗 +{0}%", equip.EquipTemplate.ExtraValue));
                    }
                }

                // Each slot gets either the matching line or an empty string. This clears text
                // left over from a previously shown entity. Lines beyond the slot count are not
                // shown.
                for (int i = 0; i < MyAttriTextList.Count; ++i)
                {
                    MyAttriTextList[i].text = (i < strList.Count) ? strList[i] : string.Empty;
                }
            }
            else if (myPropertyEntity.IsItem)
            {
                Item item = myPropertyEntity as Item;

                this.myIcon.sprite = Resources.Load<Sprite>("sprite/item/item_" + item.Icon);
                GameObjectD.MySetActive(this.myQualityFlag.gameObject, false);
                SetTextContent(this.myNameText, item.Name);
                SetTextContent(this.myItemDesc, item.Description);
                SetTextContent(this.myAccessText, item.Access);
                
                GameObjectD.MySetActive(myWeaponBack, false);
                GameObjectD.MySetActive(myArmorBack, false);
                GameObjectD.MySetActive(this.myTypeText.gameObject, false);
            }
            // Runs for both branches, after recycleAmount has been reset to 1, so the preview
            // starts at a count of one.
            SetRecycleInfo();
        }

        /// <summary>
        /// Skips any Text reference left unassigned, so optional labels can be missing without an
        /// exception.
        /// </summary>
        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        /// <summary>
        /// Increment wraps around. With equipAmount 3, repeated clicks go 1→2→3→1.
        /// </summary>
        void OnBtnAddClick()
        {
            recycleAmount++;

            if (recycleAmount > equipAmount)
            {
                recycleAmount = 1;
            }
            SetRecycleInfo();
        }

        /// <summary>
        /// Decrement wraps the other way. With equipAmount 3, clicks go 1→3→2→1.
        /// </summary>
        void OnBtnSubClick()
        {
            recycleAmount--;

            if (recycleAmount <= 0)
            {
                recycleAmount = equipAmount;
            }
            SetRecycleInfo();
        }

        /// <summary>
        /// The recycle request is sent first. The notice amounts are then computed from the
        /// template times recycleAmount, not from anything returned by the request.
        /// </summary>
        void OnBtnRecycleClick()
        {
            Global.MainMeManager.MainPlayer.RecyclePropertyEntity(myPropertyEntity, recycleAmount);

            Common.RecycleTemplate recycleTemplate = Common.RecycleD.Instance.GetRecycleTemplate(myPropertyEntity.ClassId);

            string resultText = string.Empty;

            // Only nonzero resources are appended, each on its own line. A template with all four
            // fields zero produces an empty string.
            if (recycleTemplate.Item1 != 0)
            {
                resultText += string.Format("获得金钱{0}\n", recycleTemplate.Item1 * recycleAmount);
            }
            if (recycleTemplate.Item3 != 0)
            {
                resultText += string.Format("获得燃油{0}\n", recycleTemplate.Item3 * recycleAmount);
            }
            if (recycleTemplate.Item4 != 0)
            {
                resultText += string.Format("获得弹药{0}\n", recycleTemplate.Item4 * recycleAmount);
            }
            if (recycleTemplate.Item5 != 0)
            {
                resultText += string.Format("获得钢铁{0}\n", recycleTemplate.Item5 * recycleAmount);
            }

            // The notice appears only when at least one resource line was built.
            if(!string.IsNullOrEmpty(resultText))
            {
                SystemNotify.ShowNotify(resultText, 2);
            }

            // The dialog closes whether or not a notice was shown.
            this.Close();
        }

        /// <summary>
        /// Refreshes the preview. Remaining count is equipAmount minus recycleAmount: with 5 owned
        /// and 2 chosen, it shows 3. Each resource label shows its template value times the count,
        /// so Item1 = 50 with count 2 shows 100. Zero-valued resources show "0" here, unlike the
        /// notice.
        /// </summary>
        void SetRecycleInfo()
        {
            SetTextContent(myEquipAmount, string.Format("数量: {0}", recycleAmount));
            SetTextContent(myEquipSurplusAmount, string.Format("剩余数量: {0}", equipAmount - recycleAmount));

            // The template is looked up by ClassId on every refresh rather than cached.
            Common.RecycleTemplate recycleTemplate = Common.RecycleD.Instance.GetRecycleTemplate(myPropertyEntity.ClassId);

            SetTextContent(myItem1Amount, string.Format("{0}", recycleTemplate.Item1 * recycleAmount));
            SetTextContent(myItem3Amount, string.Format("{0}", recycleTemplate.Item3 * recycleAmount));
            SetTextContent(myItem4Amount, string.Format("{0}", recycleTemplate.Item4 * recycleAmount));
            SetTextContent(myItem5Amount, string.Format("{0}", recycleTemplate.Item5 * recycleAmount));
        }
    }
}
