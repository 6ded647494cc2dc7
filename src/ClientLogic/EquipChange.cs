/*
 * Shows the equipment-change panel for one slot of a role: the item in that slot, a sortable
 * scrolling list of candidate equipment of the slot's type, and a weight bar. SetRoleEquipMent
 * stores the role and slot, subscribes to the role's OnEquipUpdated, and calls RefreshInfo, which
 * runs RefreshDetail and then RefreshEquipInfo. RefreshEquipInfo sorts the candidates with
 * SortEquip, using the selected toggle and ascendingOrder, and resizes the scroll rect.
 * RefreshItem then pushes entries into the recycled cells, and the whole pass reschedules itself
 * every 0.1 seconds while the panel is active. The unload button goes through the player, and the
 * role's update event then triggers the same refresh path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    public class EquipChange : BaseGui
    {

        /// <summary>
        /// Set in Awake and OnEnable and cleared in OnDestroy; the guide callbacks in GuideEquip
        /// close the panel through this reference rather than through this.
        /// </summary>
        public static EquipChange myInstance = null;
        public static readonly string GuiName = "EquipChange";

        public Button myReturnBtn;
        public Button myUnLoadBtn;
        public Button mySureBtn;

        public Image myIcon = null;
        public Text myNameText = null;
        public Text myTypeText = null;
        public Text myNumText = null;
        public Text myAttackText = null;
        public Text myCostText = null;
        public Text myShotRangeText = null;
        public Text myAttackNumText = null;
        public Text myWeightText = null;
        public Text myAntiair = null;
        public Text myAccessText = null;
        /// <summary>
        /// The three bar images share one scale: the width of myTotalWeightImage stands for the
        /// role's full Load, and the other two are sized as fractions of it.
        /// </summary>
        public Image myOtherWeightImage = null;
        public Image myCurrentWeightImage = null;
        public Image myTotalWeightImage = null;
        public Image myQualityFlag;

        /// <summary>
        /// Shown only when the slot holds an item whose template MainType is 1, the same case that
        /// shows MyWeaponGameObject.
        /// </summary>
        public GameObject Title3Gameobject;

        /// <summary>
        /// MainType 1 shows the weapon block; any other type shows the attribute block instead.
        /// </summary>
        public GameObject MyWeaponGameObject;
        public GameObject MyAttriGameObject;
        /// <summary>
        /// Filled in order by RefreshDetail; labels beyond the number of generated lines are
        /// blanked, and lines beyond the label count are dropped.
        /// </summary>
        public List<Text> MyAttriTextList;

        /// <summary>
        /// Each toggle selects one sort key in SortEquip; which one is active is tracked in
        /// mySelectToggle, not read from the toggles' own state.
        /// </summary>
        public Toggle myToggleRare = null;
        public Toggle myToggleAttack = null;
        public Toggle myToggleShots = null;
        public Toggle myToggleCosts = null;
        public Toggle myToggleWeight = null;
        public Toggle myToggleStock = null;

        public LoopVerticalScrollRect loopVerticalScrollRect;

        /// <summary>
        /// Reassigned for every cell in RefreshItem; only its first element is used.
        /// </summary>
        private MyRoleEquipItem[] MyRoleEquipItems;
        /// <summary>
        /// Used both as the key into myRole.myEquipMents and as the index into myRole.equipTypes,
        /// so both must be valid for the same slot.
        /// </summary>
        private int myEquipmentIndex;
        private Role myRole;
        /// <summary>
        /// Cell indices seen at the last IsItemChanged check, in the order GetComponentsInChildren
        /// returned them.
        /// </summary>
        private List<int> myItemIndexs = new List<int>();
        private ScrollIndexCallback1[] myScrollIndexCallback1s;
        /// <summary>
        /// Together these two fields decide the order of the candidate list; the default is the
        /// rarity key, descending.
        /// </summary>
        private Toggle mySelectToggle = null;
        private bool ascendingOrder = false;

        /// <summary>
        /// Each toggle forwards itself to the shared handler, which is how onToggleValueChanged
        /// knows which sort key was chosen.
        /// </summary>
        private void Awake()
        {
            myInstance = this;

            myReturnBtn.onClick.AddListener(OnClickReturn);
            myUnLoadBtn.onClick.AddListener(OnUnLoadClickBtn);
            mySureBtn.onClick.AddListener(OnClickSure);

            myToggleRare.onValueChanged.AddListener(delegate (bool value)
            {
                onToggleValueChanged(myToggleRare, value);
            });
            myToggleAttack.onValueChanged.AddListener(delegate (bool value)
            {
                this.onToggleValueChanged(myToggleAttack, value);
            });
            myToggleShots.onValueChanged.AddListener(delegate (bool value)
            {
                this.onToggleValueChanged(myToggleShots, value);
            });
            myToggleCosts.onValueChanged.AddListener(delegate (bool value)
            {
                this.onToggleValueChanged(myToggleCosts, value);
            });
            myToggleWeight.onValueChanged.AddListener(delegate (bool value)
            {
                this.onToggleValueChanged(myToggleWeight, value);
            });
            myToggleStock.onValueChanged.AddListener(delegate (bool value)
            {
                this.onToggleValueChanged(myToggleStock, value);
            });

            mySelectToggle = myToggleRare;
            ascendingOrder = false;
        }

        private void OnDestroy()
        {
            myInstance = null;
        }
        /// <summary>
        /// Restores the static reference when a disabled panel is shown again; only OnDestroy
        /// clears it.
        /// </summary>
        private void OnEnable()
        {
            myInstance = this;
        }

        /// <summary>
        /// Removing the handler before adding it keeps repeated calls for the same role from
        /// registering it twice. The dialog appears only when group guide OperateGuide02 is
        /// complete, group EquipGuide is not, and temp guide EquipGuide04 is complete.
        /// </summary>
        public void SetRoleEquipMent(Role role, int index)
        {
            myRole = role;
            myEquipmentIndex = index;
            myRole.OnEquipUpdated -= new Action(this.OnEquipChangeEquipUpdated);
            myRole.OnEquipUpdated += new Action(this.OnEquipChangeEquipUpdated);

            Player mainPlayer = Global.MainMeManager.MainPlayer;
            if (mainPlayer.isCompletedGroupGuide("OperateGuide02") &&
                !mainPlayer.isCompletedGroupGuide("EquipGuide") &&
                mainPlayer.isIsCompletedTempGuide("EquipGuide04"))
            {
                NotifyDialogManager mDialog = GuiManager.Instance.Open(NotifyDialogManager.GuiName) as NotifyDialogManager;
                mDialog.SetDialog(100160, true);
            }

            // Forced so the list cells are repopulated even if their indices have not moved.
            RefreshInfo(true);
        }

        /// <summary>
        /// Only the switch-on event acts, so the false event from the toggle being turned off is
        /// ignored. Choosing the key that is already selected flips the direction; choosing a new
        /// key resets it to descending. For example, Attack descending followed by Attack gives
        /// Attack ascending, and then Weight gives Weight descending.
        /// </summary>
        void onToggleValueChanged(Toggle toggle, bool isOn)
        {
            if (isOn)
            {
                if (mySelectToggle == toggle)
                {
                    ascendingOrder = !ascendingOrder;
                }
                else
                {
                    mySelectToggle = toggle;
                    ascendingOrder = false;
                }
                //刷新数据从第一条开始
                loopVerticalScrollRect.SrollToCell(0, 1.0f);
                // Forced because the sort changed the contents of every cell, even where the
                // visible indices stay the same.
                RefreshInfo(true);
            }
                
        }

        /// <summary>
        /// Does nothing while the panel is inactive in the hierarchy. The detail is drawn before
        /// the list is rebuilt.
        /// </summary>
        void RefreshInfo(bool force = false)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            RefreshDetail();
            RefreshEquipInfo(force);
            RefreshBaseInfo();

        }

        /// <summary>
        /// Unsubscribes so a hidden panel stops refreshing on equipment changes; SetRoleEquipMent
        /// subscribes again on the next open.
        /// </summary>
        void OnDisable()
        {
            if (myRole != null)
            {
                myRole.OnEquipUpdated -= new Action(this.OnEquipChangeEquipUpdated);
            }

        }
        /// <summary>
        /// Draws the item currently in the slot and the weight bar. The full bar's width is read
        /// first and serves as the scale for both segments.
        /// </summary>
        private void RefreshDetail()
        {
            EquipMent curEquipMent = null;
            // TryGetValue leaves curEquipMent null for an empty slot, which leads to the clearing
            // branch below.
            myRole.myEquipMents.TryGetValue(myEquipmentIndex, out curEquipMent);
            var totalWeight = myTotalWeightImage.rectTransform.sizeDelta.x;

            if (curEquipMent != null)
            {
                var curEquip = curEquipMent.Equip;
                GameObjectD.MySetActive(MyWeaponGameObject, curEquip.EquipTemplate.MainType == 1);
                GameObjectD.MySetActive(MyAttriGameObject, curEquip.EquipTemplate.MainType != 1);
                GameObjectD.MySetActive(Title3Gameobject,curEquip.EquipTemplate.MainType == 1);
                myIcon.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + curEquip.Icon);

                myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)curEquip.Quality);
                SetTextContent(myNameText, curEquip.Name);
                SetTextContent(myAccessText, curEquip.EquipAccess);
                SetTextContent(myTypeText, string.Format("装备类型：{0}", curEquip.EquipTypeName));
                SetTextContent(myNumText, string.Format("安装数量 {0}", curEquip.Amount));
                SetTextContent(myAttackText, string.Format("攻击 {0}", curEquipMent.GetEquipDamage()));
                SetTextContent(myCostText, string.Format("弹耗 {0}", curEquip.Cost));
                SetTextContent(myShotRangeText, string.Format("射程 {0}~{1}", curEquip.RangeMin, curEquip.RangeMax));
                SetTextContent(myAttackNumText, string.Format("射数 {0}", curEquip.Shots));

                // Collects attribute lines in a fixed order: non-zero template stats first, then
                // lines from ExtraClass, then impact. MyAttriTextList receives them in this order.
                List<string> tmp = new List<string>();
                if (curEquip.EquipTemplate.Hp != 0)
                {
                    tmp.Add(string.Format("生命 {0}", curEquip.EquipTemplate.Hp));
                }
                if (curEquip.EquipTemplate.Defend != 0)
                {
                    tmp.Add(string.Format("防御 {0}", curEquip.EquipTemplate.Defend));
                }
                if (curEquip.EquipTemplate.Hitrate != 0)
                {
                    tmp.Add(string.Format("命中 {0}", curEquip.EquipTemplate.Hitrate));
                }
                if (curEquip.EquipTemplate.Dodge != 0)
                {
                    tmp.Add(string.Format("闪避 {0}", curEquip.EquipTemplate.Dodge));
                }
                if (curEquip.EquipTemplate.Load != 0)
                {
                    tmp.Add(string.Format("载重 {0}", curEquip.EquipTemplate.Load));
                }
                if (curEquip.EquipTemplate.Ammo != 0)
                {
                    tmp.Add(string.Format("载弹 {0}", curEquip.EquipTemplate.Ammo));
                }
                if (curEquip.EquipTemplate.Intercept != 0)
                {
                    tmp.Add(string.Format("拦截 {0}", curEquip.EquipTemplate.Intercept));
                }
                if (curEquip.EquipTemplate.Move != 0)
                {
                    tmp.Add(string.Format("移动 +1格", curEquip.EquipTemplate.Move));
                }

                // AIRCTRL and ANTIAIR write to the dedicated myAntiair label, and NONE blanks it.
                // Every other class adds lines to tmp, leaving myAntiair as it was.
                if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.NONE)
                {
                    this.SetTextContent(this.myAntiair, string.Format(" ", curEquip.EquipTemplate.ExtraValue));
                }
                else
                {
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.AIRCTRL)
                    {
                        this.SetTextContent(this.myAntiair, string.Format("制空 {0}", curEquip.EquipTemplate.ExtraValue));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.ANTIAIR)
                    {
                        this.SetTextContent(this.myAntiair, string.Format("防空 {0}", curEquip.EquipTemplate.ExtraValue));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.ANTITROP)
                    {
                        tmp.Add(string.Format("防雷 {0}", curEquip.EquipTemplate.ExtraValue));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.CARRIER)
                    {
                        // Only this bonus is scaled by the count in the slot. For example,
                        // ExtraValue 5 with EquipNum 3 shows +15%.
                        tmp.Add(string.Format("航空输出 +{0}%", curEquip.EquipTemplate.ExtraValue * curEquipMent.EquipNum));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.CANNON)
                    {
                        tmp.Add(string.Format("大炮输出 +{0}%", curEquip.EquipTemplate.ExtraValue));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.FISH)
                    {
                        tmp.Add(string.Format("鱼雷输出 +{0}%", curEquip.EquipTemplate.ExtraValue));
                    }
                    // A positive fuel value gets an explicit plus sign, a negative one carries its
                    // own minus sign, and zero adds no line.
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.FUELCOST && curEquip.EquipTemplate.ExtraValue > 0)
                    {
                        tmp.Add(string.Format("油耗+{0}%", curEquip.EquipTemplate.ExtraValue));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.FUELCOST && curEquip.EquipTemplate.ExtraValue < 0)
                    {
                        tmp.Add(string.Format("油耗 {0}%", curEquip.EquipTemplate.ExtraValue));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.RANGEAIR)
                    {
                        tmp.Add(string.Format("航空射程 +{0}", curEquip.EquipTemplate.ExtraValue));
                        tmp.Add(string.Format("航空输出 +30%", string.Empty));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.RANGEGUN)
                    {
                        tmp.Add(string.Format("大炮射程 +{0}", curEquip.EquipTemplate.ExtraValue));
                        // The cost line is half a hundred times the range bonus. For example,
                        // ExtraValue 2 shows range +2 and cost +100%.
                        tmp.Add(string.Format("大炮弹耗 +{0}%", curEquip.EquipTemplate.ExtraValue * 50));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.RANGEFISH)
                    {
                        tmp.Add(string.Format("鱼雷射程 +{0}", curEquip.EquipTemplate.ExtraValue));
                        tmp.Add(string.Format("鱼雷弹耗 +{0}%", curEquip.EquipTemplate.ExtraValue * 50));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.RANGEMISSILE)
                    {
                        tmp.Add(string.Format("导弹射程 +{0}", curEquip.EquipTemplate.ExtraValue));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.RANGERAY)
                    {
                        tmp.Add(string.Format("激光射程 +{0}", curEquip.EquipTemplate.ExtraValue));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.DAMAGEAIR)
                    {
                        tmp.Add(string.Format("航空攻击 +{0}", curEquip.EquipTemplate.ExtraValue));
                        tmp.Add(string.Format("航空弹耗 +{0}%", curEquip.EquipTemplate.ExtraValue));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.DAMAGEGUN)
                    {
                        tmp.Add(string.Format("大炮攻击 +{0}", curEquip.EquipTemplate.ExtraValue));
                        tmp.Add(string.Format("大炮弹耗 +{0}%", curEquip.EquipTemplate.ExtraValue));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.DAMAGEFISH)
                    {
                        tmp.Add(string.Format("鱼雷攻击 +{0}", curEquip.EquipTemplate.ExtraValue));
                        tmp.Add(string.Format("鱼雷弹耗 +{0}%", curEquip.EquipTemplate.ExtraValue));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.DAMAGEMISSILE)
                    {
                        tmp.Add(string.Format("导弹攻击 +{0}", curEquip.EquipTemplate.ExtraValue));
                        tmp.Add(string.Format("导弹弹耗 +{0}%", curEquip.EquipTemplate.ExtraValue));
                    }
                    if (curEquip.EquipTemplate.ExtraClass == EquipExtraClass.DAMAGERAY)
                    {
                        tmp.Add(string.Format("激光攻击 +{0}", curEquip.EquipTemplate.ExtraValue));
                        tmp.Add(string.Format("激光弹耗 +{0}%", curEquip.EquipTemplate.ExtraValue));
                    }
                }
                // The impact line comes from the role, not the item, and appears only for MainType
                // 2 items when the role's Impact is non-zero.
                if (this.myRole.Impact != 0 && curEquip.EquipTemplate.MainType == 2)
                {
                    tmp.Add(string.Format("撞击 {0}", this.myRole.Impact));
                }
                for (int i = 0; i < MyAttriTextList.Count; i++)
                {
                    MyAttriTextList[i].text = i < tmp.Count ? tmp[i] : string.Empty;
                }

                SetTextContent(myWeightText, string.Format("重量 {0}", curEquip.Weight));
                // This is the slot's share of the role's Load. For example, Weight 10 × Amount 3
                // with Load 150 gives 0.2, so on a 400-wide bar the current segment is 80 wide.
                float curWeightPercent = (float)(curEquip.Weight * curEquip.Amount) / myRole.Load;

                Vector2 size = myCurrentWeightImage.rectTransform.sizeDelta;
                size.x = totalWeight * curWeightPercent;

                Vector2 pos = new Vector2();
                GameObjectD.MySetActive(myCurrentWeightImage.gameObject, true);
                myCurrentWeightImage.rectTransform.sizeDelta = size;

                // The other slots' weight sets the offset. When it is exactly zero, that segment
                // is hidden and the current segment is centred at half its own width; otherwise
                // the current segment is shifted right by the other segment's width. For example,
                // other 120 and current 80 give centres of 60 and 160, so the segments lie end to
                // end.
                float otherWeightPercent = (float)GetOtherWeight() / myRole.Load;
                if (otherWeightPercent.Equals(0))
                {
                    GameObjectD.MySetActive(myOtherWeightImage.gameObject, false);
                    pos.x = myCurrentWeightImage.rectTransform.sizeDelta.x / 2;
                    pos.y = myCurrentWeightImage.rectTransform.anchoredPosition.y;
                    myCurrentWeightImage.rectTransform.anchoredPosition = pos;
                }
                else
                {
                    float otherWeight = totalWeight * otherWeightPercent;
                    GameObjectD.MySetActive(myOtherWeightImage.gameObject, true);

                    size = myOtherWeightImage.rectTransform.sizeDelta;
                    size.x = otherWeight;
                    myOtherWeightImage.rectTransform.sizeDelta = size;

                    pos.x = otherWeight / 2;
                    pos.y = myOtherWeightImage.rectTransform.anchoredPosition.y;
                    myOtherWeightImage.rectTransform.anchoredPosition = pos;

                    pos.x = myCurrentWeightImage.rectTransform.sizeDelta.x / 2 + otherWeight;
                    pos.y = myCurrentWeightImage.rectTransform.anchoredPosition.y;
                    myCurrentWeightImage.rectTransform.anchoredPosition = pos;
                }

            }
            else
            {
                // For an empty slot the labels and attribute lines are cleared. The other-weight
                // segment is still drawn, and the current segment is hidden.
                myIcon.sprite = null;
                SetTextContent(myNameText, string.Empty);
                SetTextContent(myTypeText, string.Empty);
                SetTextContent(myNumText, string.Empty);
                SetTextContent(myAttackText, string.Empty);
                SetTextContent(myCostText, string.Empty);
                SetTextContent(myShotRangeText, string.Empty);
                SetTextContent(myAttackNumText, string.Empty);
                SetTextContent(myWeightText, string.Empty);
                SetTextContent(this.myAntiair, string.Empty);
                for (int i = 0; i < MyAttriTextList.Count; i++)
                {
                    MyAttriTextList[i].text = string.Empty;
                }

                float otherWeightPercent = (float)GetOtherWeight() / myRole.Load;
                if (otherWeightPercent.Equals(0))
                {
                    GameObjectD.MySetActive(myOtherWeightImage.gameObject, false);
                }
                else
                {
                    GameObjectD.MySetActive(myOtherWeightImage.gameObject, true);

                    float otherWeight = totalWeight * otherWeightPercent;
                    Vector2 size = myOtherWeightImage.rectTransform.sizeDelta;
                    size.x = otherWeight;
                    myOtherWeightImage.rectTransform.sizeDelta = size;

                    Vector2 pos = new Vector2();
                    pos.x = otherWeight / 2;
                    pos.y = myOtherWeightImage.rectTransform.anchoredPosition.y;
                    myOtherWeightImage.rectTransform.anchoredPosition = pos;
                }

                GameObjectD.MySetActive(myCurrentWeightImage.gameObject, false);
            }
        }

        /// <summary>
        /// Chains three guide steps, each started from the previous one's completion callback. Step
        /// 06 marks itself complete, closes this panel and then starts 07. Finishing 07 closes
        /// MyRoleAttrib if it is open and asks MyRoleInfo to trigger its repair dialog.
        /// </summary>
        public void GuideEquip()
        {
            Player player = Global.MainMeManager.MainPlayer;
            if (player.isCompletedGroupGuide("OperateGuide02") &&
                player.CanEquipGuide())
            {
                Guide.ShowGuide("EquipGuide05", null, ()=>
                {
                    player.addCompletedTempGuide("EquipGuide05");
                    Guide.ShowGuide("EquipGuide06", null, ()=>
                    {
                        player.addCompletedTempGuide("EquipGuide06");
                        myInstance.Close();
                        if (player.isIsCompletedTempGuide("EquipGuide06"))
                        {
                            Guide.ShowGuide("EquipGuide07", null, () =>
                            {
                                GuideD.Instance.CompletedGuide("EquipGuide07");
                                var myRoleNew = GuiManager.Instance.GetGui("MyRoleAttrib");
                                if (myRoleNew.IsOpened)
                                {
                                    myRoleNew.Close();
                                }
                                MyRoleInfo.myInstance.TriggerGuideRepairDialog();
                            }, false);
                        }
                    }, false);
                }, true);
            }
        }

        /// <summary>
        /// Sorts a copy, so the caller's list keeps its order. The key defaults to ClassId when no
        /// toggle matches. Shots is scaled by 100 before the int cast, so 1.25 becomes 125 and two
        /// decimals still count. Descending order negates CompareTo. List.Sort gives no defined
        /// order for equal keys.
        /// </summary>
        private List<Equip> SortEquip(List<Equip> list) {
            List<Equip> list2 = new List<Equip>();
            foreach (Equip equip in list) {
                list2.Add(equip);
            }
            Player player = Global.MainMeManager.MainPlayer;
            list2.Sort(delegate (Equip a, Equip b) {
                int num = a.ClassId;
                int num2 = b.ClassId;
                if (myToggleRare == mySelectToggle) {
                    num = (int)a.Quality;
                    num2 = (int)b.Quality;
                }else if (myToggleAttack == mySelectToggle) {
                    num = a.Attack;
                    num2 = b.Attack;
                }else if (myToggleShots == mySelectToggle) {
                    num = (int)(a.Shots * 100);
                    num2 = (int)(b.Shots * 100);
                }else if (myToggleCosts == mySelectToggle) {
                    num = a.Cost;
                    num2 = b.Cost;
                }else if (myToggleWeight == mySelectToggle) {
                    num = a.Weight;
                    num2 = b.Weight;
                }else if (myToggleStock == mySelectToggle) {
                    num = player.GetPropertyAmount(a.ClassId);
                    num2 = player.GetPropertyAmount(b.ClassId);
                }

                //升序排序
                if (ascendingOrder) {
                    return num.CompareTo(num2);
                }
                //降序排序
                return -num.CompareTo(num2);
            });
            return list2;
        }

        /// <summary>
        /// Sums Weight × Amount over every slot except the one being changed. For example, slots
        /// holding 20×1 and 15×2 next to the current slot give 50.
        /// </summary>
        private int GetOtherWeight()
        {
            Dictionary<int, EquipMent> curEquip = myRole.myEquipMents;
            int weight = 0;
            foreach (KeyValuePair<int, EquipMent> item in curEquip)
            {
                if (item.Key == myEquipmentIndex)
                {
                    continue;
                }
                weight += item.Value.Equip.Weight * item.Value.Equip.Amount;
            }
            return weight;
        }
        /// <summary>
        /// Rebuilds the candidate list for the slot's equipment type and calls RefillCells only
        /// when the count changes, so scrolling position survives ordinary refreshes. The scheduled
        /// rerun passes false, so cells are repopulated only when IsItemChanged reports new
        /// indices. The chain ends once the panel becomes inactive, because the first guard returns
        /// before scheduling.
        /// </summary>
        private void RefreshEquipInfo(bool force = false)
        {
            if (!gameObject.activeInHierarchy) {
                return;
            }
            if (loopVerticalScrollRect == null) {
                return;
            }
            int equipType = myRole.equipTypes[myEquipmentIndex];
            List<Equip> allEquipments = myRole.myPlayer.GetEquipListByType(equipType);
            allEquipments = SortEquip(allEquipments);

            int totalEquipment = allEquipments.Count;

            //刷新item列表
            if (loopVerticalScrollRect.totalCount != totalEquipment)
            {
                loopVerticalScrollRect.totalCount = totalEquipment;
                loopVerticalScrollRect.RefillCells();
            }

            //刷新每个item的装备信息
            RefreshItem(force);

            //因为有排序功能 所以需要一直询问是否变化
            JobManager.Instance.AddJobEventHandler(0.1f, delegate (JobManager.JobEventInfo ob) {
                this.RefreshEquipInfo(false);
            });
        }
        /// <summary>
        /// Reads the myIndex of every cell, including inactive ones, and compares it position by
        /// position with the last snapshot. A different cell count or any differing index replaces
        /// the snapshot and returns true. For example, after scrolling, [0,1,2,3] becoming
        /// [1,2,3,4] counts as a change.
        /// </summary>
        bool IsItemChanged()
        {
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            int index = 0;
            bool change = false;
            int count1 = myItemIndexs.Count;
            int count2 = myScrollIndexCallback1s.Length;
            List<int> tempList = new List<int>();
            foreach (var callBack in myScrollIndexCallback1s)
            {
                tempList.Add(callBack.myIndex);
                if (count1 > index && myItemIndexs[index] != tempList[index])
                {
                    change = true;
                }
                index ++;
            }
            // 如果 当前item数量已改变
            if (count1 != count2)
            {
                myItemIndexs = tempList;
                return true;
            }
            if (change)
            {
                myItemIndexs = tempList;
            }

            return change;
        }

        /// <summary>
        /// Each cell's myIndex selects an entry from a freshly sorted list, so cell contents follow
        /// the current sort. An index past the end gives the cell a null entry.
        /// </summary>
        void RefreshItem(bool force)
        {
            // 判断item没有改变则不刷出 避免循环刷新数据的事件导致界面卡顿
            if (!force && !IsItemChanged())
            {
                return;
            }

            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);

            int equipType = myRole.equipTypes[myEquipmentIndex];
            List<Equip> allEquipments = myRole.myPlayer.GetEquipListByType(equipType);
            allEquipments = SortEquip(allEquipments);

            int totalEquipment = allEquipments.Count;
            foreach (var callBack in myScrollIndexCallback1s)
            {
                MyRoleEquipItems = callBack.GetComponentsInChildren<MyRoleEquipItem>(true);

                int showTimes = callBack.myIndex;
                // Each cell is expected to contain at least one MyRoleEquipItem; only the first
                // one is filled and activated.
                MyRoleEquipItem inst = MyRoleEquipItems[0];
                GameObjectD.MySetActive(inst.gameObject, true);
                if (showTimes < totalEquipment)
                {
                    inst.SetEquipMent(myRole, allEquipments[showTimes], myEquipmentIndex);
                }
                else
                {
                    inst.SetEquipMent(myRole, null, myEquipmentIndex);
                }
            }

        }
        private void RefreshBaseInfo()
        {
        }



        void OnClickReturn()
        {
            this.Close();
        }


        /// <summary>
        /// Removes the slot's equipment through the player; the list and detail are redrawn by
        /// OnEquipChangeEquipUpdated when the role raises OnEquipUpdated.
        /// </summary>
        private void OnUnLoadClickBtn()
        {
            myRole.myPlayer.UnEquip(myRole, myEquipmentIndex);
        }

        private void OnClickSure()
        {
            this.Close();
        }

        /// <summary>
        /// Forced so every cell is redrawn after the role's equipment changes, even if the visible
        /// indices did not move.
        /// </summary>
        private void OnEquipChangeEquipUpdated()
        {
            RefreshInfo(true);
        }

        /// <summary>
        /// Tolerates unassigned labels, so optional Text fields can be left empty in the inspector.
        /// </summary>
        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }
        /// <summary>
        /// Acts only on the first frame of a single-finger touch; multi-touch input is ignored.
        /// </summary>
        private void MobileClick()
        {
            if (Input.touchCount != 1)
            {
                return;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                CloseWindow(Input.GetTouch(0).position);
            }
        }
        private void MousePick()
        {
            if (Input.GetMouseButtonDown(0))
            {
                CloseWindow(Input.mousePosition);
            }
        }
        /// <summary>
        /// Closes the panel only when the press falls outside its own RectTransform, tested against
        /// Camera.current.
        /// </summary>
        private void CloseWindow(Vector3 pos)
        {
            var root = this.GetComponent<RectTransform>();
            if (RectTransformUtility.RectangleContainsScreenPoint(root, pos, Camera.current))
            {
                return;
            }
            this.Close();
        }
    }
}
