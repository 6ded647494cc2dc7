/*
 * Read-only popup that shows one Equip's stats and closes itself when the user clicks outside its
 * own rectangle. SetEquipInfo fills the labels and attribute slots from the equipment and its
 * template, or blanks them all when given null. While the component is active, Update polls the
 * mouse each frame through MousePick. MousePick hands the click position to CloseWindow, which
 * tests it against the window's RectTransform.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class EquipSimpleInfo : BaseGui
    {
        public static readonly string GuiName = "EquipInfo";
        public Button myReturnBtn;
        public Image myIcon;
        public Text myNameText;
        public Text myTypeText;
        public Text myAttackText;
        public Text myCostText;
        public Text myShotRangeText;
        public Text myAttackNumText;
        public Text myWeightText;
        public Text myAccessText;
        public Text myEquipDescText;
        public Image myQualityFlag;
        public GameObject MyWeaponGameObject;
        public GameObject MyAttriGameObject;
        /// <summary>
        /// Label slots filled in order with the attribute lines built in SetEquipInfo. Extra slots
        /// are blanked.
        /// </summary>
        public List<Text> MyAttriTextList;

        /// <summary>
        /// The return button's Close listener is added when the window opens.
        /// </summary>
        public override void Open()
        {
            base.Open();
            this.myReturnBtn.onClick.AddListener(this.Close);
        }

        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// Runs every frame while the component is active, so clicks outside the window are checked
        /// continuously.
        /// </summary>
        void Update()
        {
            MousePick();
        }

        /// <summary>
        /// With a non-null equip, fills icon, quality, stats and attribute lines. With null, clears
        /// the texts and sprites so nothing from the previous equip stays visible.
        /// </summary>
        public void SetEquipInfo(Equip equip)
        {
            if(equip != null)
            {
                this.myIcon.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + equip.Icon);
                this.myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)equip.Quality);
                // The two background objects get opposite conditions: one for the main-gun type
                // and the other for every other type.
                GameObjectD.MySetActive(MyWeaponGameObject, equip.EquipTemplate.MainType == (int)Common.EquipType.主炮);
                GameObjectD.MySetActive(MyAttriGameObject, !(equip.EquipTemplate.MainType == (int)Common.EquipType.主炮));
                SetTextContent(this.myNameText, equip.Name);
                SetTextContent(this.myAccessText, equip.EquipAccess);
                SetTextContent(this.myEquipDescText, equip.EquipDesc);
                SetTextContent(this.myTypeText, equip.EquipTypeName);
                SetTextContent(this.myAttackText, string.Format("攻击 {0}", equip.Attack));
                SetTextContent(this.myCostText, string.Format("弹耗 {0}", equip.Cost));
                SetTextContent(this.myShotRangeText, string.Format("射程 {0}~{1}", equip.RangeMin, equip.RangeMax));
                SetTextContent(this.myAttackNumText, string.Format("射数 {0}", equip.Shots));
                SetTextContent(this.myWeightText, string.Format("重量 {0}", equip.Weight));

                // Attribute lines are added in a fixed order, and only for nonzero template stats.
                // A zero stat therefore makes later stats move up a slot.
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
                    strList.Add(string.Format("移动+1格", equip.EquipTemplate.Move));
                }
                // The bonus lines require a nonzero ExtraValue. Every check compares the same
                // ExtraClass, so at most one class contributes, adding one or two lines.
                if (equip.EquipTemplate.ExtraValue != 0)
                {
                    if(equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.AIRCTRL)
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
                    // A positive fuel cost gets a literal "+". A negative one prints its own minus
                    // sign, so -15 shows "油耗 -15%".
                    if (equip.EquipTemplate.ExtraClass == Common.EquipExtraClass.FUELCOST && equip.EquipTemplate.ExtraValue > 0)
                    {
                        strList.Add(string.Format("油耗+{0}%", equip.EquipTemplate.ExtraValue));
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
                    // Range bonuses for gun and torpedo show the ammo-cost line as ExtraValue ×
                    // 50. For example, 1 shows "+1" range and "+50%" cost.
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
                    // The damage classes reuse ExtraValue unscaled for both the attack line and
                    // the ammo-cost line.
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

                // Each slot takes the line at its index, or an empty string when there are fewer
                // lines than slots.
                for (int i = 0; i < MyAttriTextList.Count; ++i )
                {
                    MyAttriTextList[i].text = (i < strList.Count) ? strList[i] : string.Empty;
                }
            }
            else
            {
                // The null branch clears sprites, texts and attribute slots but does not toggle
                // the two background objects.
                this.myIcon.sprite = null;
                this.myQualityFlag.sprite = null;
                SetTextContent(this.myNameText, string.Empty);
                SetTextContent(this.myTypeText, string.Empty);
                SetTextContent(this.myAttackText, string.Empty);
                SetTextContent(this.myCostText, string.Empty);
                SetTextContent(this.myShotRangeText, string.Empty);
                SetTextContent(this.myAttackNumText, string.Empty);
                SetTextContent(this.myWeightText, string.Empty);
                SetTextContent(this.myAccessText, string.Empty);
                SetTextContent(this.myEquipDescText, string.Empty);
                for (int i = 0; i < MyAttriTextList.Count; ++i )
                {
                    MyAttriTextList[i].text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Skips any unassigned Text reference, so labels missing from the prefab do not throw.
        /// </summary>
        void SetTextContent(Text target, string content)
        {
            if(target != null)
            {
                target.text = content;
            }
        }

        /// <summary>
        /// Touch version of the outside-tap check. It reacts only when exactly one touch is down
        /// and that touch is in its Began phase, so multi-touch gestures are ignored.
        /// </summary>
        void MobileClick()
        {
            if(Input.touchCount == 1)
            {
                if(Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    CloseWindow(Input.GetTouch(0).position);
                }
            }
        }

        /// <summary>
        /// GetMouseButtonDown(0) is true only on the frame the left button is pressed, so one click
        /// triggers one hit test.
        /// </summary>
        void MousePick()
        {
            if(Input.GetMouseButtonDown(0))
            {
                CloseWindow(Input.mousePosition);
            }
        }

        /// <summary>
        /// Tests the screen point against this object's own RectTransform. A point inside leaves
        /// the window open, and a point anywhere outside calls Close.
        /// </summary>
        private void CloseWindow(Vector3 pos)
        {
            RectTransform tempRect = base.GetComponent<RectTransform>();
            bool isContainPos = RectTransformUtility.RectangleContainsScreenPoint(tempRect, pos, Camera.current);
            if(isContainPos)
            {
                return;
            }
            else
            {
                this.Close();
            }
        }
    }
}
