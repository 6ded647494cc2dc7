/*
 * Shows one role's card in a port panel: model and escort icons, rarity flag, name, hull and ammo
 * bars, and two overlay markers. SetRole stores the role and its fleet slot and redraws through
 * RefreshInfo, which the three update handlers also call. A click on the card either offers to
 * recall the fleet for fuel when it is away from home, or opens the role attribute panel for this
 * role.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    public class MainPortInfoItem : BaseGui
    {
        public Image myIcon;
        public Image myIconA;
        public Image myIconB;
        public Image myQualityFlag;
        public Text myNameText;
        public Slider myHpSlider;
        public Text myHpText;
        public Button myBackBtn;
        public Slider myBombSlider;
        public Text myBombText;
        public GameObject myFrontBG;
        public GameObject myNewRoleInfoGo;
        public GameObject myAntiSub;

        private Role myRole;
        /// <summary>
        /// Fleet slot handed to IsInHome and ShipToHome; it is set only by SetRole.
        /// </summary>
        private RoleActiveType Main;

        private void Awake()
        {
            myBackBtn.onClick.AddListener(OnClick);
        }

        /// <summary>
        /// Must be called before any redraw or click, because RefreshInfo and OnClick both
        /// dereference myRole.
        /// </summary>
        public void SetRole(Role _myRole, RoleActiveType _roleActiveType)
        {
            myRole = _myRole;
            Main = _roleActiveType;
            RefreshInfo();
        }

        void OnDisable()
        {
            if (null != myRole)
            {
            }
        }

        private void OnRoleInfoHpUpdated()
        {
            RefreshInfo();
        }
        private void OnRoleInfoAmmoUpdated()
        {
            RefreshInfo();
        }
        private void OnRoleInfoEquipUpdated()
        {
            RefreshInfo();
        }

        private void RefreshInfo()
        {
            // A role set while the card is inactive is not drawn until a later SetRole or update
            // call.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            myIcon.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_" + myRole.Model);
            myIconA.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myRole.Escortship);
            myIconB.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myRole.Escortship);
            myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)myRole.Rare);
            SetTextContent(myNameText, myRole.Name);
            // Fill ratio of current to maximum, e.g. Hp 30 and MaxHp 120 give 0.25 with the text
            // "30/120".
            myHpSlider.value = (float)myRole.Hp / myRole.MaxHp;
            SetTextContent(myHpText, string.Format("{0}/{1}", myRole.Hp, myRole.MaxHp));
            myBombSlider.value = (float)myRole.RemainderAmmo / myRole.Ammo;
            SetTextContent(myBombText, string.Format("{0}/{1}", myRole.RemainderAmmo, myRole.Ammo));
            Player player = Global.MainMeManager.MainPlayer;

            // The front overlay shows while the fleet is away from home, and the new-role marker
            // shows when the player could place this role into an empty position.
            myFrontBG.MySetActive(!player.IsInHome(Main));
            myNewRoleInfoGo.MySetActive(player.CanEquipOneRoleByEmptyPos(myRole));
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        private void OnClick()
        {
            {
                bool isInHome = true;
                Player player = Global.MainMeManager.MainPlayer;
                int cost = 0;
                isInHome = player.IsInHome(Main);
                // Cost is the player's recall multiplier times the fuel cost of all the player's
                // roles, e.g. 2 × 15 = 30. It is computed even at home but only shown when the
                // fleet is away.
                cost = player.MyMainToHomeCost * player.CalcFuelCost(player.myRoles);

                // Away from home, a confirmation box names the cost and ShipToHome runs only on
                // confirm; the return skips the attribute panel in both outcomes.
                if (!isInHome)
                {
                    string content = string.Format("主力舰队正在前线\n是否消耗{0}燃油将其召回？", cost);
                    MessageBox.ShowMsg(content, () =>
                    {
                        player.ShipToHome(Main);
                    }, () =>
                    {
                    });
                    return;
                }
            }

            // At home the attribute panel is opened, activated and filled with this role.
            MyRoleAttrib myRoleAttrib = GuiManager.Instance.Open(MyRoleAttrib.GuiName) as MyRoleAttrib;
            myRoleAttrib.gameObject.MySetActive(true);
            myRoleAttrib.SetRoleAttrib(myRole, false);
        }

        private static Action adp;
    }
}
