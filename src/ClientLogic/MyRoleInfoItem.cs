/*
 * Shows one fleet ship's detail card and lets the player open its attribute panel or repair and
 * resupply it. SetRole stores the ship and its active type, then RefreshInfo copies sprites,
 * stats, HP and ammo bars and duty badge onto the UI. Both button handlers read the same stored
 * pair and first ask the main player whether that fleet type is at home. If it is away, they show
 * a confirm dialog whose accept callback recalls the fleet before acting, and cancelling does
 * nothing. RefreshInfo does nothing while the card is inactive in the hierarchy, so a card set
 * while hidden keeps its old contents until refreshed again.
 */
using Common;
using UnityEngine;
using UnityEngine.UI;
using ClientLogic;

namespace ClientLogic
{
    /**
    * 我的舰队, 详细信息
    **/
    public class MyRoleInfoItem : BaseGui
    {
        public Image myIcon;
        public Image myIconA;
        public Image myIconB;
        public Image myQualityFlag;
        public Image myStars;

        public Text myNameText;
        public Text myTypeText;
        public Text myAttackText;
        public Text myAttackNumText;
        public Text myDefenseText;
        public Text myMoveSpeedText;
        public Slider myHpSlider;
        public Text myHpText;
        public Button myRepairBtn;
        public Button myBackBtn;
        public Slider myBombSlider;
        public Text myBombText;
        public Text myLevel;
        public GameObject myFrontBG;
        public Text myHitText;
        public Text myDodgeText;
        public GameObject myNewRoleInfoGo;
        public GameObject myDutyBG;
        public Text myDuty;

        /// <summary>
        /// Ship shown by the card. Only SetRole assigns it, and every handler reads it, so the
        /// buttons assume SetRole has already run.
        /// </summary>
        private Role myRole;
        /// <summary>
        /// Fleet the ship belongs to. It decides the home check, and which roster and per-fleet
        /// cost feed the recall price.
        /// </summary>
        private RoleActiveType roleActiveType;

        void Awake() {
            myBackBtn.onClick.AddListener(OnClick);
            myRepairBtn.onClick.AddListener(OnRepairClick);
        }

        public void SetRole(Role _myRole, RoleActiveType _roleActiveType) {
            myRole = _myRole;
            roleActiveType = _roleActiveType;
            RefreshInfo();
        }

        void OnDisable()
        {
            if (myRole != null) {
            }
        }

        void OnRoleInfoHpUpdated()
        {
            RefreshInfo();
        }

        void OnRoleInfoAmmoUpdated()
        {
            RefreshInfo();
        }

        void OnRoleInfoEquipUpdated()
        {
            RefreshInfo();
        }

        private void RefreshInfo()
        {
            //被覆盖则不显示
            if (!gameObject.activeInHierarchy) {
                return;
            }

            // Sprite paths are built from the ship's fields. If an asset is missing,
            // Resources.Load returns null, which leaves the Image without a sprite.
            myIcon.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_" + myRole.Model);
            // Both escort icons load the same equip sprite, chosen by Escortship.
            myIconA.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myRole.Escortship);
            myIconB.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myRole.Escortship);
            myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)myRole.Rare);
            myStars.sprite = Resources.Load<Sprite>("sprite/normal/stars_" + myRole.MainChapter);

            SetTextContent(myNameText, myRole.Name);
            SetTextContent(myTypeText, myRole.TypeName);
            SetTextContent(myAttackText, string.Format("攻击 {0}", myRole.GetAttack()));
            SetTextContent(myAttackNumText, string.Format("射数 {0:F}", myRole.GetShots()));
            SetTextContent(myDefenseText, string.Format("防御 {0}", myRole.Defend));
            SetTextContent(myMoveSpeedText, string.Format("移动 {0}", myRole.Move));
            // Fill is the current/max ratio, computed in float so that, for example, 30 of 120
            // gives 0.25 instead of integer 0.
            myHpSlider.value = (float)myRole.Hp / (float)myRole.MaxHp;
            SetTextContent(myHpText, string.Format("{0}/{1}", myRole.Hp, myRole.MaxHp));
            // Text turns red at or below half. Hp 50 of MaxHp 100 gives 50 > 50.0, which is false,
            // so the text is red; Hp 51 stays white.
            myHpText.color = myRole.Hp > myRole.MaxHp * 0.5 ? Color.white : Color.red;
            // The ammo bar and its colour follow the same ratio and half-threshold rule as HP,
            // using RemainderAmmo over Ammo.
            myBombSlider.value = (float)myRole.RemainderAmmo / (float)myRole.Ammo;
            SetTextContent(myBombText, string.Format("{0}/{1}", myRole.RemainderAmmo, myRole.Ammo));
            myBombText.color = myRole.RemainderAmmo > myRole.Ammo*0.5 ? Color.white : Color.red;
            SetTextContent(myLevel, string.Format("{0}", myRole.Level));
            SetTextContent(myHitText, string.Format("命中 {0}", myRole.HitRate));
            SetTextContent(myDodgeText, string.Format("闪避 {0}", myRole.Dodge));

            Common.Player player = Global.MainMeManager.MainPlayer;
            // The front background marks a fleet that is away from home, the same test OnClick
            // uses before allowing equipment changes.
            GameObjectD.MySetActive(myFrontBG, !player.IsInHome(roleActiveType));
            GameObjectD.MySetActive(myNewRoleInfoGo, player.CanEquipOneRoleByEmptyPos(myRole));

            // The badge appears when any duty applies. The three checks below run in order, so a
            // ship with several duties shows the last match: supply over repair over anti-sub.
            GameObjectD.MySetActive(myDutyBG, myRole.HasAntiSub() || myRole.HasService() || myRole.HasSupply());
            if (myRole.HasAntiSub()) {
                SetTextContent(myDuty, "反潜");
            }
            if (myRole.HasService()) {
                SetTextContent(myDuty, "维修");
            }
            if (myRole.HasSupply()) {
                SetTextContent(myDuty, "补给");
            }
        }

        /// <summary>
        /// Skips unassigned Text fields, so a prefab that lacks some labels still refreshes.
        /// </summary>
        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        void OnClick()
        {
            bool isInHome = true;
            Common.Player myMain = Global.MainMeManager.MainPlayer;
            int cost = 0;
            isInHome = myMain.IsInHome(roleActiveType);
            // Recall price is the fleet's home cost times CalcFuelCost of that fleet's roster. Any
            // other active type leaves cost at 0.
            if (roleActiveType == RoleActiveType.Main) {
                cost = myMain.MyMainToHomeCost * myMain.CalcFuelCost(myMain.myRoles);
            } else if (roleActiveType == RoleActiveType.Guard) {
                cost = myMain.MyEscortToHomeCost * myMain.CalcFuelCost(myMain.myGuardRoles);
            }
            if (!isInHome) {
                //消耗和资源检测弹窗
                string msg = string.Format("该舰队正在前线，不能查看或更换装备，是否消耗{0}燃油将其召回？", cost);
                MessageBox.ShowMsg(msg,
                delegate {
                    myMain.ShipToHome(roleActiveType);
                },
                delegate {
                    return;
                }
                );
            } else {
                // At home, the attribute panel is opened and made active before SetRoleAttrib
                // fills it with this ship.
                MyRoleAttrib myRoleAttrib = GuiManager.Instance.Open(MyRoleAttrib.GuiName) as MyRoleAttrib;
                GameObjectD.MySetActive(myRoleAttrib.gameObject, true);
                myRoleAttrib.SetRoleAttrib(myRole, false);
            }
        }

        void OnRepairClick()
        {
            // Both amounts are read before anything is repaired, so the notice and the dialog
            // report what this repair and resupply will spend.
            int repairAmount = Formula.GET_ROLE_REPAIR_AMOUNT(myRole);
            int supplyAmount = Formula.GET_ROLE_SUPPLY_AMOUNT(myRole);
            string notify = string.Empty;
            // Only non-zero costs are listed. When only ammo is due, the notice starts with its
            // newline.
            if (repairAmount > 0) {
                notify += string.Format("消耗钢铁 {0}", repairAmount);
            }
            if (supplyAmount > 0) {
                notify += string.Format("\n消耗弹药 {0}", supplyAmount);
            }
            bool isInHome = true;
            Common.Player myMain = Global.MainMeManager.MainPlayer;
            int cost = 0;
            isInHome = myMain.IsInHome(roleActiveType);
            if (roleActiveType == RoleActiveType.Main) {
                cost = myMain.MyMainToHomeCost * myMain.CalcFuelCost(myMain.myRoles);
            } else if (roleActiveType == RoleActiveType.Guard) {
                cost = myMain.MyEscortToHomeCost * myMain.CalcFuelCost(myMain.myGuardRoles);
            }
            // Away from home, the dialog lists fuel, ammo and steel together. Accepting recalls
            // the fleet first, then shows the notice and repairs and resupplies.
            if (!isInHome) {
                //消耗和资源检测弹窗
                string msg = string.Format("维修舰队需要先将该舰队召回，一共消耗：\n{0} 燃油\n{1} 弹药\n{2} 钢铁\n\n是否召回并维修？", cost, supplyAmount, repairAmount);
                MessageBox.ShowMsg(msg,
                delegate {
                    myMain.ShipToHome(roleActiveType);
                    if (!string.IsNullOrEmpty(notify)) {
                        SystemNotify.ShowNotify(notify, 2);
                    }
                    Formula.ROLE_REPAIR(myRole);
                    Formula.ROLE_SUPPLY(myRole);
                },
                delegate {
                    return;
                }
                );
            } else {
                // At home, the notice shows (if there is one) and repair and supply run at once,
                // without asking.
                if (!string.IsNullOrEmpty(notify)) {
                    SystemNotify.ShowNotify(notify, 2);
                }
                Formula.ROLE_REPAIR(myRole);
                Formula.ROLE_SUPPLY(myRole);
            }
        }
    }
}
