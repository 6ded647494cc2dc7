/*
 * Shows one ship slot in a formation list and turns taps on it into deploy or recall actions.
 * SetRole stores the owning MyRoleFormation, the Role and the group the slot belongs to (main
 * fleet or escort), then RefreshInfo fills the sprites and labels from the Role. Pointer events
 * arrive through a UGUIEventListener on the same object. Drags are passed to the parent so the
 * list can scroll, and a press held for one second opens the attribute panel. A button click
 * activates the ship, first asking the player to pay fuel when that group is away from home.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using Common;

namespace ClientLogic
{
    public class MyRoleFormationItem : BaseGui
    {
        public Button myBackgroundBtn;
        public Image myIcon;                    //角色医疗船图标
        public Image myIconA;
        public Image myIconB;
        public Image myBackQuality;             //角色等级框
        public Image myStars;                   //角色星级
        public Text myNameText;                 //角色名称
        public Text myTypeText;                 //角色类型
        public Text myLevelText;                //舰艇等级
        public GameObject myFrontBG;

        public GameObject myDutyBG;
        public Text myDuty;

        private Role myRole;
        /// <summary>
        /// Chooses which player list and cost factor OnClick uses; only Main and Guard get a cost
        /// and a prompt.
        /// </summary>
        private RoleActiveType myRoleActiveType; 
        /// <summary>
        /// True between pointer down and up; any drag event clears it, so a press that turns into a
        /// scroll never opens the attribute panel.
        /// </summary>
        private bool myMouseDown;
        private UGUIEventListener myEventListener;
        /// <summary>
        /// The pending long-press wait, kept so a new press can stop the old one before starting
        /// its own.
        /// </summary>
        private UnityEngine.Coroutine myRoleAttribCoro;
        private MyRoleFormation myRoleFormation;

        void Awake()
        {
            // A click goes to OnClick; the pointer listener below handles press, release and drags
            // separately.
            myBackgroundBtn.onClick.AddListener(OnClick);

            myEventListener = UGUIEventListener.Get(this.gameObject);
            // Each handler is removed before it is added, so wiring the same listener twice still
            // leaves one subscription; removing a delegate that was never added does nothing in
            // C#.
            myEventListener.MyOnDown -= MyEventListener_onDown;
            myEventListener.MyOnUp -= MyEventListener_onUp;
            myEventListener.MyOnDown += MyEventListener_onDown;
            myEventListener.MyOnUp += MyEventListener_onUp;

            myEventListener.MyOnBeginDrag -= MyEventListener_OnBeginDrag;
            myEventListener.MyOnBeginDrag += MyEventListener_OnBeginDrag;

            myEventListener.MyOnDrag -= MyEventListener_OnDrag;
            myEventListener.MyOnDrag += MyEventListener_OnDrag;

            myEventListener.MyOnEndDrag -= MyEventListener_OnEndDrag;
            myEventListener.MyOnEndDrag += MyEventListener_OnEndDrag;
        }
        /// <summary>
        /// Called after the item is created; a null role hides the button and leaves the slot
        /// empty.
        /// </summary>
        public void SetRole(MyRoleFormation parent,Role _myRole, RoleActiveType roleActiveType)
        {
            myRoleFormation = parent;
            myRole = _myRole;
            myRoleActiveType = roleActiveType;

            RefreshInfo();
        }

        /// <summary>
        /// Clearing the press flag here cancels the long press, and the event is passed up so the
        /// parent list moves instead of this slot.
        /// </summary>
        private void MyEventListener_OnBeginDrag(GameObject go, PointerEventData eventData)
        {
            this.myMouseDown = false;
            if (myRoleFormation != null)
            {
                myRoleFormation.OnBeginDrag(eventData);
            }
        }

        private void MyEventListener_OnDrag(GameObject go, PointerEventData eventData)
        {
            this.myMouseDown = false;
            if (myRoleFormation != null)
            {
                myRoleFormation.OnDrag(eventData);
            }
        }

        private void MyEventListener_OnEndDrag(GameObject go, PointerEventData eventData)
        {
            this.myMouseDown = false;
            if (myRoleFormation != null)
            {
                myRoleFormation.OnEndDrag(eventData);
            }
        }

        private void MyEventListener_onDown(GameObject go)
        {
            this.myMouseDown = true;
            if (myRoleAttribCoro != null)
            {
                StopCoroutine(myRoleAttribCoro);
            }
            // Restarting on every press means only the latest press can open the panel, one second
            // after it began.
            myRoleAttribCoro = StartCoroutine(DelayShowRoleAttrib());
        }

        private void MyEventListener_onUp(GameObject go)
        {
            // Releasing before the one-second wait ends clears the flag, so the pending wait
            // finishes without opening anything.
            this.myMouseDown = false;
        }
        /// <summary>
        /// Waits one second, then opens the attribute panel only if the pointer is still down and
        /// no drag happened in between.
        /// </summary>
        IEnumerator DelayShowRoleAttrib()
        {
            yield return new WaitForSeconds(1.0f);
            if (this.myMouseDown)
            {
                var mraGui = GuiManager.Instance.Open(MyRoleAttrib.GuiName) as MyRoleAttrib;
                GameObjectD.MySetActive(mraGui.gameObject, true);
                mraGui.SetRoleAttrib(myRole, false);
            }

            yield return null;
        }

        private void RefreshInfo()
        {
            // With no role, the whole button is hidden and none of the role fields are read.
            if (myRole == null)
            {
                GameObjectD.MySetActive(myBackgroundBtn.gameObject, false);
            }
            else
            {
                GameObjectD.MySetActive(myBackgroundBtn.gameObject, true);
                //医疗船图标
                myIcon.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_" + myRole.Model);

                // Both escort icons use the same Escortship value, so they always show the same
                // sprite.
                myIconA.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myRole.Escortship);
                myIconB.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myRole.Escortship);
                //品质图标
                myBackQuality.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)myRole.Rare);
                //星级
                myStars.sprite = Resources.Load<Sprite>("sprite/normal/stars_" + myRole.MainChapter);

                SetTextContent(myNameText, myRole.Name);
                SetTextContent(myTypeText, myRole.TypeName);
                SetTextContent(myLevelText, myRole.Level.ToString());

                if (myFrontBG != null)
                {
                    // The front overlay is shown while the slot's group is not at home.
                    GameObjectD.MySetActive(myFrontBG, !Global.MainMeManager.MainPlayer.IsInHome(myRoleActiveType));
                }

                // The duty label is written in the order anti-sub, repair, supply, so when a role
                // has more than one of these the last true one shows; for example, a role with
                // both anti-sub and supply shows the supply label.
                GameObjectD.MySetActive(myDutyBG, myRole.HasAntiSub() || myRole.HasService() || myRole.HasSupply());
                if (myRole.HasAntiSub())
                {
                    SetTextContent(myDuty, "反潜");
                }
                if (myRole.HasService())
                {
                    SetTextContent(myDuty, "维修");
                }
                if (myRole.HasSupply())
                {
                    SetTextContent(myDuty, "补给");
                }
            }
        }

        /// <summary>
        /// Skips the write when a label is not assigned, so optional texts can be left empty.
        /// </summary>
        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }
        /// <summary>
        /// When the group is at home, the ship is activated at once with no cost. When it is away,
        /// the player first confirms a fuel charge, and the fuel is deducted only after RoleActive
        /// succeeds.
        /// </summary>
        private void OnClick()
        {
            if (this.myRole == null)
            {
                return;
            }

            var isInHome = true;
            Player player = Global.MainMeManager.MainPlayer;
            var cost = 0;
            var msgStr = string.Empty;

            // If myRoleActiveType is neither Main nor Guard, the branches below leave the message
            // empty and the cost at 0.
            isInHome = player.IsInHome(myRoleActiveType);

            // The cost is the group's to-home factor times the ship's FuelCost, for example 3 × 20
            // = 60 fuel. The message offers a recall if the ship is already in that group's list,
            // and a dispatch otherwise.
            if(myRoleActiveType == RoleActiveType.Main)
            {
                //舰队出动
                cost = player.MyMainToHomeCost * this.myRole.FuelCost;
                if (player.myRoles.Contains(this.myRole))
                {
                    msgStr = string.Format("该舰船正在前线，是否消耗{0}燃油将其召回？", cost);
                }
                else
                {
                    msgStr = string.Format("舰队正在前线，是否消耗{0}燃油派遣本舰前往？", cost);
                }
            }
            else if(myRoleActiveType == RoleActiveType.Guard)
            {
                //护卫队出动
                cost = player.MyEscortToHomeCost * this.myRole.FuelCost;
                if (player.myGuardRoles.Contains(this.myRole))
                {
                    msgStr = string.Format("该舰船正在前线，是否消耗{0}燃油将其召回？", cost);
                }
                else
                {
                    msgStr = string.Format("舰队正在前线，是否消耗{0}燃油派遣本舰前往？", cost);
                }
            }

            if(!isInHome)
            {
                MessageBox.ShowMsg(msgStr,
                    ()=> {

                        // A false result from RoleActive is shown as the group being full. Fuel is
                        // charged only in the success branch, using the cost computed before the
                        // prompt.
                        if(!player.RoleActive(this.myRole, myRoleActiveType))
                        {
                            SystemNotify guiSegTip = GuiManager.Instance.Open(SystemNotify.GuiName) as SystemNotify;
                            GameObjectD.MySetActive(guiSegTip.gameObject, true);
                            guiSegTip.SetSystemNotify("舰队已满", 3.0f);
                        }
                        else
                        {
                            SystemNotify.ShowNotify(string.Format("油耗{0}", cost), 3.0f);
                            player.CostItem(Const.OIL_CLASS_ID, cost, ItemCostSource.MOVE);
                        }
                    },
                    ()=> {
                    }
                    );

            }
            else
            {
                // No fuel is charged here; only a failed activation gives feedback, shown as a
                // full-fleet notice for three seconds.
                if(!Global.MainMeManager.MainPlayer.RoleActive(myRole,myRoleActiveType))
                {
                    SystemNotify guiSegTip = GuiManager.Instance.Open(SystemNotify.GuiName) as SystemNotify;
                    GameObjectD.MySetActive(guiSegTip.gameObject, true);
                    guiSegTip.SetSystemNotify("舰队已满", 3.0f);
                }
            }
        }
    }
}
