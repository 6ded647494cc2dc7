/*
 * Shows one ship role's stats and equipment in a panel and lets the player repair it, resupply it,
 * unequip everything, rename it or change its AI. SetRoleAttrib hands MyRoleAttrib a Role and
 * subscribes to the role's equipment, HP, ammo, AI and name events, and each of those events
 * reruns the full RefreshInfo. RefreshInfo also finds the MyRoleAttribItem children and gives each
 * one the role, the equipment stored under that child's array position (or null), and that
 * position. Each item then shows either an empty slot with its required type and count, or the
 * equipment's stats and a list of extra attribute lines. Clicking an item opens the equipment
 * change window for that slot, but only when IsOwnRole accepts the role.
 */
using Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// Panel for a single role, kept in myRole from SetRoleAttrib until the next call. Awake adds
    /// listeners to every button without null checks, so all button fields must be assigned before
    /// it runs. Only SetTextContent tolerates a missing Text; images and sliders are used directly.
    /// </summary>
    public class MyRoleAttrib : BaseGui
    {
        /// <summary>
        /// Key passed to GuiManager.Instance.Open, the same way this file opens the other windows
        /// by their GuiName.
        /// </summary>
        public static readonly string GuiName = "MyRoleAttrib";
        public Button myReturnBtn;                  //返回
        public Button myChangeAiBtn;                //改变Ai按钮
        public Button myChangeNameBtn;              //改变姓名按钮
        public Button myUnLoadBtn;                  //卸载Ai按钮
        public Button myRepairBtn;                  //维修Ai按钮
        public Button myBombBtn;                    //补弹Ai按钮
        public Button myModelBtn;                   //舰型按钮
        public Button myInstructionsBtn;            //玩法说明按钮
        public Button myAttributeBtn;               //属性说明按钮
        public Button myNationBtn;                  //国家特色按钮
        public Text myAiText;                       //Ai索敌模式文本
        public Text myNameText;                     //Ai姓名文本
        public Text myTypeText;                     //Ai类型文本
        public Text myLevelText;                    //Ai等级文本
        public Text myExpText;                      //Ai经验值文本
        public Slider myExpSlider;                  //Ai经验滑动条
        public Slider myHpSlider;                   //Ai生命值滑动条
        public Text myHpText;                       //Ai生命文本
        public Slider myBombSlider;                 //Ai弹药滑动条
        public Text myBombText;                     //Ai弹药文本
        public Slider myLoadSlider;                 //Ai载重滑动条
        public Text myLoadText;                     //Ai载重文本
        public Text myHitrateText;                  //命中率
        public Text myDodgeText;                    //闪避率
        public Text myDefendText;                   //防御值
        public Text myBaysText;                     //隔舱值
        public Text myCostText;                     //油耗值
        public Text myMoveText;                     //移动值
        public Text myAntiairText;                  //防空值
        public Text myShipActrlText;                //制空加成
        public Text myAtropText;                    //防雷值
        public Text myInterceptText;                //截杀值
        public Text BonusCannon;                    //火炮加成
        public Text BonusFish;                      //鱼雷加成
        public Text BonusCarrier;                   //舰载机加成
        public Text myNationText;                   //国家文本
        public Image myIcon;                        //兵种图标
        public Image myIconA;                       //护卫舰图标
        public Image myIconB;                       //护卫舰图标
        public Image myQualityFlag;                 //品质标记
        public Image myNation;                      //国家图标
        public Image myStars;                       //霸气度图标
        /// <summary>
        /// Refilled on every RefreshEquipInfo. Each item's position in this array is the slot key
        /// it looks up in myEquipMents.
        /// </summary>
        MyRoleAttribItem[] myRoleAttribItems;       //MyRoleAttribItem[]
        Role myRole;                                //角色
        /// <summary>
        /// When true, RefreshBtn hides the unload, repair, resupply and change-AI buttons. Rename
        /// and the info buttons stay visible.
        /// </summary>
        bool viewRole;

        /// <summary>
        /// Hooks each button to its handler once. Every handler reads myRole, so a click is only
        /// meaningful after SetRoleAttrib has run.
        /// </summary>
        void Awake()
        {
            myReturnBtn.onClick.AddListener(OnClickReturn);
            myUnLoadBtn.onClick.AddListener(OnUnLoadClickBtn);
            myRepairBtn.onClick.AddListener(OnRepairClick);
            myBombBtn.onClick.AddListener(OnBombClick);
            myChangeAiBtn.onClick.AddListener(OnChangeAiClick);
            myChangeNameBtn.onClick.AddListener(OnChangeNaemClick);
            myInstructionsBtn.onClick.AddListener(OnClickInstructions);
            myAttributeBtn.onClick.AddListener(OnClickAttribute);
            myNationBtn.onClick.AddListener(OnClickNation);
            myModelBtn.onClick.AddListener(OnClickModel);
        }

        //-------------------------------------------------- 设置数据以及显示界面 -------------------------------------------------//
        public void SetRoleAttrib(Role _myRole, bool view = false)
        {
            // Both fields are set before subscribing and refreshing, because the handlers and
            // RefreshInfo read them.
            myRole = _myRole;
            viewRole = view;

            //监听角色身上的装备、生命值、弹药、Ai状态发生变化
            myRole.OnEquipUpdated -= OnAttribEquipUpdated;
            // Each handler is removed before it is added. Calling SetRoleAttrib again with the
            // same role therefore leaves one subscription per event, so one event causes one
            // refresh and not two.
            myRole.OnEquipUpdated += OnAttribEquipUpdated;
            myRole.OnHpUpdated -= OnAttribHpUpdated;
            myRole.OnHpUpdated += OnAttribHpUpdated;
            myRole.OnAmmoUpdated -= OnAttribAmmoUpdated;
            myRole.OnAmmoUpdated += OnAttribAmmoUpdated;
            myRole.OnAiTypeUpdated -= OnAttribAiTypeUpdated;
            myRole.OnAiTypeUpdated += OnAttribAiTypeUpdated;
            myRole.OnNameUpdated -= OnNameUpdated;
            myRole.OnNameUpdated += OnNameUpdated;
            // Refreshes straight away so the panel matches the role before any change event fires.
            RefreshInfo();

            // Guide steps run only after the refresh. Either check below returns early:
            // OperateGuide02 must be a completed group guide and CanEquipGuide must be true.
            Common.Player player = Global.MainMeManager.MainPlayer;

            if (!player.isCompletedGroupGuide("OperateGuide02"))
                return;

            if (!player.CanEquipGuide())
                return;

            // The two ShowGuide calls put their callback in different argument positions and pass
            // different final flags. The EquipGuide07 callback marks that guide completed and
            // closes this panel. The EquipGuide04 callback records EquipGuide04 as a
            // temp-completed guide.
            if (player.isIsCompletedTempGuide("EquipGuide06"))
            {
                Guide.ShowGuide("EquipGuide07", delegate ()
                {
                    GuideD.Instance.CompletedGuide("EquipGuide07");
                    Close();
                }, null, false);
            }
            else
            {
                Guide.ShowGuide("EquipGuide04", null, delegate ()
                {
                    player.addCompletedTempGuide("EquipGuide04");
                }, true);
            }
        }

        /// <summary>
        /// Opens the notify dialog and sets dialog 100160 on the coroutine's first step, before the
        /// yield. The yield only ends the coroutine one frame later.
        /// </summary>
        IEnumerator DelayShowDialog()
        {
            var notify = GuiManager.Instance.Open(NotifyDialogManager.GuiName) as NotifyDialogManager;
            notify.SetDialog(100160, true);
            yield return 0;
        }

        /// <summary>
        /// Unsubscribes so a disabled panel no longer refreshes on role changes. The null check
        /// covers a panel that is disabled before SetRoleAttrib ever ran.
        /// </summary>
        void OnDisable()
        {
            if (myRole != null)
            {
                myRole.OnEquipUpdated -= OnAttribEquipUpdated;
                myRole.OnHpUpdated -= OnAttribHpUpdated;
                myRole.OnAmmoUpdated -= OnAttribAmmoUpdated;
                myRole.OnAiTypeUpdated -= OnAttribAiTypeUpdated;
                myRole.OnNameUpdated -= OnNameUpdated;
            }
        }

        //-------------------------------------------------- 点击事件 -------------------------------------------------//
        //点击返回键
        void OnClickReturn()
        {
            Close();
        }

        //点击维修
        void OnRepairClick()
        {
            // The cost is read before ROLE_REPAIR runs, so the notice reflects the role's current
            // state. With an amount of 0 no notice is shown, but ROLE_REPAIR is still called.
            int repairAmount = Formula.GET_ROLE_REPAIR_AMOUNT(myRole);
            if (repairAmount > 0)
            {
                SystemNotify.ShowNotify(string.Format("消耗钢铁 {0}", repairAmount), 2f);
            }
            Formula.ROLE_REPAIR(myRole);
        }

        //点击补弹
        void OnBombClick()
        {
            // Same pattern as repair: the cost is read first and the notice appears only above 0.
            // This message starts with a line break, and the amount is fetched a second time for
            // the text.
            int bombAmount = Formula.GET_ROLE_SUPPLY_AMOUNT(myRole);
            if (bombAmount > 0)
            {
                SystemNotify.ShowNotify(string.Format("\n消耗弹药 {0}", Formula.GET_ROLE_SUPPLY_AMOUNT(myRole)), 2f);
            }
            Formula.ROLE_SUPPLY(myRole);
        }

        //点击改变AI类型
        void OnChangeAiClick()
        {
            // Uses a direct cast, unlike the `as` casts below. A window of another type throws
            // InvalidCastException here instead of becoming null.
            var window = (ChangeAiGui)GuiManager.Instance.Open(ChangeAiGui.GuiName);
            window.SetUpAiList(myRole);
        }

        //点击改变名称
        void OnChangeNaemClick()
        {
            // The result is not handled here. The name text changes when the role raises
            // OnNameUpdated, which the panel subscribed to in SetRoleAttrib.
            ChangeName.ShowMsg(myRole, null, null);
        }

        //点击卸载装备
        void OnUnLoadClickBtn()
        {
            // The keys are copied into a separate list first, so UnEquip can change myEquipMents
            // without breaking the enumeration. A Dictionary throws if it is modified during
            // foreach.
            Dictionary<int, EquipMent> _equipMents = myRole.myEquipMents;
            List<int> key = new List<int>();
            foreach (var kvp in _equipMents)
            {
                key.Add(kvp.Key);
            }
            foreach (var _key in key)
            {
                myRole.myPlayer.UnEquip(myRole, _key);
            }
        }

        //点击玩法介绍
        void OnClickInstructions()
        {
            // The three info buttons open the same MyInstructions window and differ only in the
            // content key passed to SetMyInstructions.
            var window = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            window.SetMyInstructions("Role1");
        }

        //点击属性说明
        void OnClickAttribute()
        {
            var window = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            window.SetMyInstructions("combat2");
        }

        //点击国家特色
        void OnClickNation()
        {
            var window = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            window.SetMyInstructions("Game2");
        }

        //打开模型信息界面
        void OnClickModel()
        {
            var window = GuiManager.Instance.Open(HandBookInfo.GuiName) as HandBookInfo;
            // The handbook is opened by the role template's ClassID, not by this role's Id.
            window.SetHandBookInfo(myRole.RoleTemplate.ClassID);
        }
        //-------------------------------------------------- 监听消息 -------------------------------------------------//
        //Attrib装备发生变化
        void OnAttribEquipUpdated()
        {
            // All five listeners rebuild the whole panel, whichever property changed.
            RefreshInfo();
        }
        //Attrib生命值发生变化
        void OnAttribHpUpdated()
        {
            RefreshInfo();
        }
        //Attrib弹药发生变化
        void OnAttribAmmoUpdated()
        {
            RefreshInfo();
        }
        //Attrib AI类型发生变化
        void OnAttribAiTypeUpdated()
        {
            RefreshInfo();
        }
        //Attrib 名称发生变化
        void OnNameUpdated()
        {
            RefreshInfo();
        }

        //-------------------------------------------------- 刷新Item信息 -------------------------------------------------//
        //刷新数据
        void RefreshInfo()
        {
            // Rebuilds every section from myRole. SetRoleAttrib and all the listeners funnel into
            // this, so it runs repeatedly and each section overwrites its own widgets.
            RefreshDetail();
            RefreshEquipInfo();
            RefreshBaseInfo();
            RefreshBtn();
        }
        //详细信息
        void RefreshDetail()
        {
            // The AI mode label is the EnumName that EnumStringD returns for the role's AiType.
            SetTextContent(myAiText, Common.EnumStringD.Instance.GetAiStrategyString(myRole.AiType).EnumName);
            // Sprites are loaded by paths built from role values. Both escort icons use the same
            // Escortship value.
            myIcon.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_" + myRole.Model);
            myIconA.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myRole.Escortship);
            myIconB.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myRole.Escortship);
            // Rare and Nation are cast to int so the path holds a number; for example, a Rare with
            // value 3 loads sprite/normal/quality_3. MainChapter is appended as it is.
            myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)myRole.Rare);
            myNation.sprite = Resources.Load<Sprite>("sprite/normal/nation_" + (int)myRole.Nation);
            myStars.sprite = Resources.Load<Sprite>("sprite/normal/stars_" + myRole.MainChapter);

            SetTextContent(myNameText, myRole.Name);
            SetTextContent(myNationText, string.Format("{0}", myRole.Nation));
            SetTextContent(myTypeText, myRole.TypeName);
            SetTextContent(myLevelText, string.Format("{0}级", myRole.Level));
            // The experience bar divides the current Exp by the requirement for the current level.
            // The float cast makes the division fractional, so 30 of 120 gives 0.25 instead of
            // integer 0.
            int upNeedExp = RoleDataD.Instance.GetRoleLevelUpExpTemplate(myRole.Level);
            SetTextContent(myExpText, string.Format("{0}/{1}", myRole.Exp, upNeedExp));
            myExpSlider.value = (float)myRole.Exp / upNeedExp;

            myHpSlider.value = (float)myRole.Hp / myRole.MaxHp;
            SetTextContent(myHpText, string.Format("{0}/{1}", myRole.Hp, myRole.MaxHp));
            // The text stays white only while HP is strictly above half of MaxHp. With MaxHp 200,
            // Hp 101 is white and Hp 100 turns red. Ammo below follows the same rule, comparing
            // RemainderAmmo against Ammo.
            myHpText.color = myRole.Hp > myRole.MaxHp * 0.5 ? Color.white : Color.red;
            myBombSlider.value = (float)myRole.RemainderAmmo / myRole.Ammo;
            SetTextContent(myBombText, string.Format("{0}/{1}", myRole.RemainderAmmo, myRole.Ammo));
            myBombText.color = myRole.RemainderAmmo > myRole.Ammo * 0.5 ? Color.white : Color.red;
        }
        // 刷新Item数据
        void RefreshEquipInfo()
        {
            // The items are fetched again on each refresh. The true argument includes inactive
            // children, so slots hidden earlier are still found and keep their positions.
            myRoleAttribItems = GetComponentsInChildren<MyRoleAttribItem>(true);

            int itemNumber = myRoleAttribItems.Length;
            MyRoleAttribItem myRoleAttribItem;

            // Load is the sum of Weight times EquipNum over the filled slots. For example, one
            // slot of weight 15 ×2 and one of weight 10 ×1 give 40; against Load 80 the bar reads
            // 0.5.
            int weight = 0;
            Dictionary<int, EquipMent> _equipMents = myRole.myEquipMents;
            for (int index = 0; index < itemNumber; index++)
            {
                myRoleAttribItem = myRoleAttribItems[index];
                EquipMent _equipMent;
                // The loop index is the dictionary key. Equipment under a key at or beyond the
                // item count is neither shown nor counted in the weight. Filled slots are
                // activated here, while empty slots get null and the item picks its own layout.
                if (_equipMents.TryGetValue(index, out _equipMent))
                {
                    weight += _equipMent.Equip.Weight * _equipMent.EquipNum;
                    GameObjectD.MySetActive(myRoleAttribItem.gameObject, true);
                    myRoleAttribItem.SetEquipMent(myRole, _equipMent, index);
                }
                else
                    myRoleAttribItem.SetEquipMent(myRole, null, index);
            }

            myLoadSlider.value = (float)weight / myRole.Load;
            SetTextContent(myLoadText, string.Format("{0}/{1}", weight, myRole.Load));
        }
        // 刷新基础属性数据
        void RefreshBaseInfo()
        {
            SetTextContent(myHitrateText, string.Format("命中 {0}", myRole.HitRate));
            // Green means the current value beats the base value plus per-level growth. With
            // BasicHitRate 50, LevelAddHitRate 2 and Level 6, the threshold is 50 + 5 × 2 = 60, so
            // HitRate 65 is green and 60 stays white. Dodge on the next lines uses the same rule.
            myHitrateText.color = myRole.HitRate > myRole.BasicHitRate + (myRole.Level - 1) * myRole.LevelAddHitRate ? Color.green : Color.white;
            SetTextContent(myDodgeText, string.Format("闪避 {0}", myRole.Dodge));
            myDodgeText.color = myRole.Dodge > myRole.BasicDodge + (myRole.Level - 1) * myRole.LevelAddDodge ? Color.green : Color.white;
            SetTextContent(myDefendText, string.Format("防御 {0}", myRole.Defend));
            // Defend, FuelCost and Move are compared with the lowercase members of the same name.
            // Fuel cost turns green when it is lower, the reverse direction of the other
            // comparisons.
            myDefendText.color = myRole.Defend > myRole.defend ? Color.green : Color.white;
            SetTextContent(myBaysText, string.Format("隔舱 {0}", myRole.Bays));
            SetTextContent(myCostText, string.Format("油耗 {0}", myRole.FuelCost));
            myCostText.color = myRole.FuelCost < myRole.fuelCost ? Color.green : Color.white;
            SetTextContent(myMoveText, string.Format("移动 {0}", myRole.Move));
            myMoveText.color = myRole.Move > myRole.move ? Color.green : Color.white;
            SetTextContent(myShipActrlText, string.Format("制空 {0}", myRole.ShipActrl));
            // The air-control colour depends on BonusCarrier being positive, not on the ShipActrl
            // value shown.
            myShipActrlText.color = myRole.BonusCarrier > 0 ? Color.green : Color.white;
            // Bays, anti-air, anti-torpedo and intercept texts never have their colour set here,
            // so they keep whatever colour the Text already has.
            SetTextContent(myAntiairText, string.Format("防空 {0}%", myRole.AARate));
            SetTextContent(myAtropText, string.Format("防雷 {0}%", myRole.Atrop));
            SetTextContent(myInterceptText, string.Format("拦截 {0}", myRole.Intercept));

            SetTextContent(BonusCannon, string.Format("火炮输出+{0}%", myRole.BonusCannon));
            // Each bonus line turns green when its Bonus value exceeds the matching Cannon, Fish
            // or Carrier member.
            BonusCannon.color = myRole.BonusCannon > myRole.Cannon ? Color.green : Color.white;
            SetTextContent(BonusFish, string.Format("鱼雷输出+{0}%", myRole.BonusFish));
            BonusFish.color = myRole.BonusFish > myRole.Fish ? Color.green : Color.white;
            SetTextContent(BonusCarrier, string.Format("航空输出+{0}%", myRole.BonusCarrier));
            BonusCarrier.color = myRole.BonusCarrier > myRole.Carrier ? Color.green : Color.white;
        }
        //刷新按钮
        void RefreshBtn()
        {
            // In view mode the actions that change the role are hidden; otherwise they are shown
            // again, so reused panels reset correctly.
            myUnLoadBtn.gameObject.SetActive(!viewRole);
            myRepairBtn.gameObject.SetActive(!viewRole);
            myBombBtn.gameObject.SetActive(!viewRole);
            myChangeAiBtn.gameObject.SetActive(!viewRole);
        }
        //设置文本内容
        void SetTextContent(Text target, string content)
        {
            // Skips a Text field that was left unassigned instead of throwing.
            if (target != null)
            {
                target.text = content;
            }
        }
        //移动平台触摸事件
        void MobileClick()
        {
            // Reacts only to exactly one touch, and only in the frame it begins.
            if (Input.touchCount != 1)
                return;

            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                CloseWindow(Input.GetTouch(0).position);
            }
        }
        //PC平台鼠标点击事件
        void MousePick()
        {
            // Fires in the frame the left mouse button is pressed.
            if (Input.GetMouseButtonDown(0))
            {
                CloseWindow(Input.mousePosition);
            }
        }
        //判断鼠标点击区域
        void CloseWindow(Vector3 pos)
        {
            RectTransform _rt = GetComponent<RectTransform>();
            // Closes the panel when the screen point lies outside this object's RectTransform,
            // using Camera.current for the conversion. Clicks inside leave it open.
            if (RectTransformUtility.RectangleContainsScreenPoint(_rt, pos, Camera.current))
                return;
            Close();
        }
    }


    /// <summary>
    /// One equipment slot row. SetEquipMent sets its state, and RefreshAttrib then shows either the
    /// empty-slot layout or the filled layout.
    /// </summary>
    public class MyRoleAttribItem : BaseGui
    {

        public Image myIconA;                       //图标
        public Image myIconB;                       //图标
        public Text myNameText;                     //名称文本
        public Text myTypeText;                     //类型文本
        public Text myNumText;                      //数量文本
        public Text myAttackText;                   //攻击文本
        public Text myCostText;                     //耗弹文本
        public Text myShotRangeText;                //射程文本
        public Text myAttackNumText;                //射击次数文本
        public Text myWeightText;                   //重量文本
        public Text myAntiairText;                  //防空文本
        public Button myBackGround;                 //按钮事件
        public GameObject MyWeaponGameObject;
        public GameObject MyAttriGameObject;
        public List<Text> MyAttriTextList;
        public Button myNoEquipGround;              //按钮事件
        public Text myNoEquipTypeText;              //类型文本
        public Text myNoEquipNumText;               //数量文本
        public GameObject myNewRoleInfoGo;          //可装备标记
        public Image  myQualityFlag;           // 品质标记

        Role myRole;                                //角色
        EquipMent myEquipMent;                      //装备
        int myEquipIndex;                           //装备索引
        /// <summary>
        /// Whole-row click source, in addition to the two buttons. All three routes end in
        /// OpenRoleEquip.
        /// </summary>
        private UGUIEventListener myEventListener;

        void Awake()
        {
            myEventListener = UGUIEventListener.Get(this.gameObject);
            // Removing before adding keeps at most one copy of this handler on the listener's
            // MyOnClick, even if that listener already carried it.
            myEventListener.MyOnClick -= new UGUIEventListener.VoidDelegate(MyEventListener_onClick);
            myEventListener.MyOnClick  += new UGUIEventListener.VoidDelegate(MyEventListener_onClick);
            myBackGround.onClick.AddListener(OnClickBtn);
            myNoEquipGround.onClick.AddListener(OnClickNoEquipBtn);
        }

        //-------------------------------------------------- 设置数据以及显示界面 -------------------------------------------------//
        public void SetEquipMent(Role role, EquipMent _myEquipMent, int index)
        {
            // All three fields are set before RefreshAttrib, which reads them. OpenRoleEquip later
            // reuses the role and index.
            myRole = role;
            myEquipMent = _myEquipMent;
            myEquipIndex = index;
            RefreshAttrib();
        }
        void RefreshAttrib()
        {
            // Empty slot: shows the required type and count from the role's equipTypes and
            // equipNums at this index, so the index must be within range of both arrays. The
            // marker appears when CanEquipOneRoleByOneEmptyPos allows filling this slot.
            if (myEquipMent == null)
            {
                GameObjectD.MySetActive(myBackGround.gameObject, false);
                GameObjectD.MySetActive(myNoEquipGround.gameObject, true);

                int type = myRole.equipTypes[myEquipIndex];
                var equipTypeTemplate = PropertyD.Instance.GetEquipTypeTemplate(type);
                SetTextContent(myNoEquipTypeText, equipTypeTemplate.Name);
                SetTextContent(myNoEquipNumText, string.Format("x{0}", myRole.equipNums[myEquipIndex]));

                GameObjectD.MySetActive(myNewRoleInfoGo, Global.MainMeManager.MainPlayer.CanEquipOneRoleByOneEmptyPos(myRole, myEquipIndex));
            }
            else
            {
                GameObjectD.MySetActive(myBackGround.gameObject, true);
                GameObjectD.MySetActive(myNoEquipGround.gameObject, false);

                Equip _equip = myEquipMent.Equip;
                // MainType 1 shows the weapon block; any other MainType shows the attribute block
                // instead.
                GameObjectD.MySetActive(MyWeaponGameObject, _equip.EquipTemplate.MainType == 1);
                GameObjectD.MySetActive(MyAttriGameObject, _equip.EquipTemplate.MainType != 1 ? true : false);
                SetTextContent(myAntiairText, string.Format(" ", _equip.EquipTemplate.ExtraValue * myEquipMent.EquipNum));
                int bonus = 0;

                // BonusType 1, 2 and 3 take the role's cannon, torpedo and carrier bonus. Any
                // other type leaves bonus at 0, which affects total shots and the green colouring.
                if (_equip.BonusType == 1) { bonus = myRole.BonusCannon; }
                if (_equip.BonusType == 2) { bonus = myRole.BonusFish; }
                if (_equip.BonusType == 3) { bonus = myRole.BonusCarrier; }

                myIconA.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + _equip.Icon);
                myIconB.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + _equip.Icon);
                myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)_equip.Quality);
                SetTextContent(myNameText, _equip.Name);
                SetTextContent(myTypeText, _equip.EquipTypeName);
                SetTextContent(myNumText, string.Format("x{0}", myEquipMent.EquipNum));
                SetTextContent(myAttackText, string.Format("攻击 {0}", myEquipMent.GetEquipDamage()));
                // Attack turns green above the base Attack, and range turns green when the maximum
                // exceeds the base RangeMax. Ammo cost turns red when the total exceeds Cost times
                // the count.
                myAttackText.color = myEquipMent.GetEquipDamage() > _equip.Attack ? Color.green : Color.white;
                SetTextContent(myShotRangeText, string.Format("射程 {0}~{1}", myEquipMent.GetEquipRangeMin(),
                    myEquipMent.GetEquipRangeMax()));
                myShotRangeText.color = myEquipMent.GetEquipRangeMax() > _equip.RangeMax ? Color.green : Color.white;
                SetTextContent(myCostText, string.Format("总弹耗 {0}", myEquipMent.GetEquipMentAmmoCost()));
                myCostText.color = myEquipMent.GetEquipMentAmmoCost() > _equip.Cost * myEquipMent.EquipNum ? Color.red : Color.white;
                // Dividing by 100f keeps fractions. Shots 3, count 2 and bonus 25 give 3 × 2 × 125
                // / 100 = 7.5.
                SetTextContent(myAttackNumText, string.Format("总射数 {0}", _equip.Shots * myEquipMent.EquipNum * (100 + bonus) / 100f));
                myAttackNumText.color = bonus > 0 ? Color.green : Color.white;
                // Total HP is written first and is replaced by total weight when Weight is
                // nonzero. The HP line added to MyAttri below only when Weight is nonzero
                // therefore shows HP exactly once either way.
                SetTextContent(myWeightText, string.Format("总生命 {0}", _equip.Hp * myEquipMent.EquipNum));
                if (_equip.Weight != 0)
                {
                    SetTextContent(myWeightText, string.Format("总重量 {0}", _equip.Weight * myEquipMent.EquipNum));
                }

                // Attribute lines are collected in a fixed order and only for nonzero template
                // fields. HP, load and ammo are multiplied by the count; the other values are
                // shown per unit.
                List<string> MyAttri = new List<string>();
                if (_equip.EquipTemplate.Hp != 0 && _equip.Weight != 0)
                {
                    MyAttri.Add(string.Format("总生命 {0}", _equip.EquipTemplate.Hp * myEquipMent.EquipNum));
                }
                if (_equip.EquipTemplate.Defend != 0)
                {
                    MyAttri.Add(string.Format("防御 {0}", _equip.EquipTemplate.Defend));
                }
                if (_equip.EquipTemplate.Hitrate != 0)
                {
                    MyAttri.Add(string.Format("命中 {0}", _equip.EquipTemplate.Hitrate));
                }
                if (_equip.EquipTemplate.Dodge != 0)
                {
                    MyAttri.Add(string.Format("闪避 {0}", _equip.EquipTemplate.Dodge));
                }
                if (_equip.EquipTemplate.Load != 0)
                {
                    MyAttri.Add(string.Format("总载重 {0}", _equip.EquipTemplate.Load * myEquipMent.EquipNum));
                }
                if (_equip.EquipTemplate.Ammo != 0)
                {
                    MyAttri.Add(string.Format("总载弹 {0}", _equip.EquipTemplate.Ammo * myEquipMent.EquipNum));
                }
                if (_equip.EquipTemplate.Intercept != 0)
                {
                    MyAttri.Add(string.Format("拦截 {0}", _equip.EquipTemplate.Intercept));
                }
                if (_equip.EquipTemplate.Move != 0)
                {
                    MyAttri.Add(string.Format("移动 +1格", _equip.EquipTemplate.Move));
                }

                // A NULL extra class blanks the anti-air text. Otherwise the branches below add
                // extra text according to the class.
                if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.NULL)
                {
                    SetTextContent(myAntiairText, string.Format(" ", _equip.EquipTemplate.ExtraValue));
                }
                else
                {
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.AIRCTRL)
                    {
                        // Air control scales by count and the carrier bonus: ExtraValue 10, count
                        // 2 and BonusCarrier 50 give 10 × 2 × 150 / 100 = 30.
                        SetTextContent(myAntiairText, string.Format("总制空 {0}", _equip.EquipTemplate.ExtraValue * myEquipMent.EquipNum * (100 + myRole.BonusCarrier) / 100));
                    }
                    // Runs for every non-NULL extra class, before the class checks, and uses this
                    // item's bonus chosen above.
                    myAntiairText.color = bonus > 0 ? Color.green : Color.white;
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.ANTIAIR)
                    {
                        SetTextContent(myAntiairText, string.Format("总防空 {0}", _equip.EquipTemplate.ExtraValue * myEquipMent.EquipNum));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.ANTITROP)
                    {
                        MyAttri.Add(string.Format("防雷 {0}", _equip.EquipTemplate.ExtraValue));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.CARRIER)
                    {
                        MyAttri.Add(string.Format("航空输出 +{0}%", _equip.EquipTemplate.ExtraValue));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.CANNON)
                    {
                        MyAttri.Add(string.Format("大炮输出 +{0}%", _equip.EquipTemplate.ExtraValue));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.FISH)
                    {
                        MyAttri.Add(string.Format("鱼雷输出 +{0}%", _equip.EquipTemplate.ExtraValue));
                    }
                    // Positive fuel changes get an explicit plus sign, while negative values
                    // already carry their minus. A value of 0 adds no line.
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.FUELCOST
                        && _equip.EquipTemplate.ExtraValue > 0)
                    {
                        MyAttri.Add(string.Format("油耗 +{0}%", _equip.EquipTemplate.ExtraValue));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.FUELCOST
                        && _equip.EquipTemplate.ExtraValue < 0)
                    {
                        MyAttri.Add(string.Format("油耗 {0}%", _equip.EquipTemplate.ExtraValue));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.RANGEAIR)
                    {
                        // The air-output line is a fixed 30 per equipped unit, so a count of 2
                        // shows +60%, independent of ExtraValue.
                        MyAttri.Add(string.Format("航空输出 +{0}%", 30 * myEquipMent.EquipNum));
                        MyAttri.Add(string.Format("航空射程 +{0}", _equip.EquipTemplate.ExtraValue));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.RANGEGUN)
                    {
                        MyAttri.Add(string.Format("大炮射程 +{0}", _equip.EquipTemplate.ExtraValue));
                        // Ammo use rises by 50 per range step, so ExtraValue 2 shows +100%.
                        // Torpedo range below uses the same factor.
                        MyAttri.Add(string.Format("大炮弹耗 +{0}%", _equip.EquipTemplate.ExtraValue * 50));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.RANGEFISH)
                    {
                        MyAttri.Add(string.Format("鱼雷射程 +{0}", _equip.EquipTemplate.ExtraValue));
                        MyAttri.Add(string.Format("鱼雷弹耗 +{0}%", _equip.EquipTemplate.ExtraValue * 50));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.RANGEMISSILE)
                    {
                        MyAttri.Add(string.Format("导弹射程 +{0}", _equip.EquipTemplate.ExtraValue));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.RANGERAY)
                    {
                        MyAttri.Add(string.Format("激光射程 +{0}", _equip.EquipTemplate.ExtraValue));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.DAMAGEAIR)
                    {
                        // Damage classes show the same ExtraValue both as the attack gain and as
                        // the percentage ammo increase.
                        MyAttri.Add(string.Format("航空攻击 +{0}", _equip.EquipTemplate.ExtraValue));
                        MyAttri.Add(string.Format("航空弹耗 +{0}%", _equip.EquipTemplate.ExtraValue));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.DAMAGEGUN)
                    {
                        MyAttri.Add(string.Format("大炮攻击 +{0}", _equip.EquipTemplate.ExtraValue));
                        MyAttri.Add(string.Format("大炮弹耗 +{0}%", _equip.EquipTemplate.ExtraValue));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.DAMAGEFISH)
                    {
                        MyAttri.Add(string.Format("鱼雷攻击 +{0}", _equip.EquipTemplate.ExtraValue));
                        MyAttri.Add(string.Format("鱼雷弹耗 +{0}%", _equip.EquipTemplate.ExtraValue));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.DAMAGEMISSILE)
                    {
                        MyAttri.Add(string.Format("导弹攻击 +{0}", _equip.EquipTemplate.ExtraValue));
                        MyAttri.Add(string.Format("导弹弹耗 +{0}%", _equip.EquipTemplate.ExtraValue));
                    }
                    if (_equip.EquipTemplate.ExtraClass == EquipExtraClass.DAMAGERAY)
                    {
                        MyAttri.Add(string.Format("激光攻击 +{0}", _equip.EquipTemplate.ExtraValue));
                        MyAttri.Add(string.Format("激光弹耗 +{0}%", _equip.EquipTemplate.ExtraValue));
                    }
                }

                // The ramming line uses the role's Impact, not an equipment value, and appears
                // only for MainType 2 equipment.
                if (myRole.Impact != 0 && _equip.EquipTemplate.MainType == 2)
                {
                    MyAttri.Add(string.Format("撞击 {0}", myRole.Impact));
                }

                // Fills the text slots in order. Lines beyond the slot count are dropped, and
                // unused slots are cleared so text from a previous equipment does not remain.
                for (int i = 0; i < MyAttriTextList.Count; i++)
                {
                    MyAttriTextList[i].text = i < MyAttri.Count ? MyAttri[i] : string.Empty;
                }

                // A filled slot never shows the can-equip marker.
                GameObjectD.MySetActive(myNewRoleInfoGo, false);
            }
        }
        //设置文本内容
        void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }
        //-------------------------------------------------- 点击方法 -------------------------------------------------//
        public void OnClickBtn()
        {
            // Public entry that opens the equipment change window for this slot.
            OpenRoleEquip();
        }
        void OnClickNoEquipBtn()
        {
            OpenRoleEquip();
        }
        //打开角色装备选择界面
        void OpenRoleEquip()
        {
            Common.Player _player = Global.MainMeManager.MainPlayer;
            // Returns without action for any role IsOwnRole rejects, so every click route on this
            // row does nothing for such roles.
            if (!_player.IsOwnRole(myRole.Id))
            {
                return;
            }
            var window = GuiManager.Instance.Open(EquipChange.GuiName) as EquipChange;
            // The window is activated explicitly after Open and then given the role and this
            // slot's index.
            GameObjectD.MySetActive(window.gameObject, true);
            window.SetRoleEquipMent(myRole, myEquipIndex);
        }

        /// <summary>
        /// Whole-row click from UGUIEventListener; it takes the same path as the buttons.
        /// </summary>
        private void MyEventListener_onClick(GameObject go)
        {
            OpenRoleEquip();
        }
    }
}
