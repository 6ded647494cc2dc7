/*
 * Draws one escort slot on the port screen: portrait, escort ship icons, quality flag, name, HP
 * and ammo bars, plus markers for "escort fleet away from home" and "can equip into an empty
 * slot". A click either offers a fuel-paid recall while the fleet is away or opens the role's
 * attribute screen. SetRole must come before any refresh or click, since both read the stored
 * role.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Common;


namespace ClientLogic
{
    public class MainPortInfoGuard : BaseGui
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

        /// <summary>
        /// Set only by SetRole and read without a null check by RefreshInfo and OnClick.
        /// </summary>
        private Role myRole;

        /// <summary>
        /// Holds the active type from SetRole (MainPortInfo passes RoleActiveType.Guard), used as
        /// the key for IsInHome and ShipToHome.
        /// </summary>
        private RoleActiveType Guard;

        void Awake()
        {
            // The listener is added once in Awake, so reused slots do not stack handlers.
            myBackBtn.onClick.AddListener(OnClick);
        }

        public void SetRole(Role _myRole, RoleActiveType _roleActiveType)
        {
            myRole = _myRole;
            Guard = _roleActiveType;
            RefreshInfo();
        }

        void OnDisable()
        {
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

        void RefreshInfo()
        {
            // An inactive slot keeps its old visuals until the next SetRole while active.
            if (!this.gameObject.activeInHierarchy)
            {
                return;
            }
            // Model 12 loads "sprite/rolemodel/M_12"; both escort icons load the same Escortship
            // sprite.
            myIcon.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_" + myRole.Model);
            myIconA.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myRole.Escortship);
            myIconB.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myRole.Escortship);
            // The Rare value cast to int picks the quality_ sprite.
            myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + ((int)myRole.Rare));
            SetTextContent(myNameText, myRole.Name);
            // HP 30 of 120 gives 0.25. With MaxHp 0 the float division yields NaN or infinity
            // rather than throwing; the ammo bar below works the same way.
            myHpSlider.value = (float)myRole.Hp / (float)myRole.MaxHp;
            SetTextContent(myHpText, string.Format("{0}/{1}", myRole.Hp, myRole.MaxHp));
            myBombSlider.value = (float)myRole.RemainderAmmo / (float)myRole.Ammo;
            SetTextContent(myBombText, string.Format("{0}/{1}", myRole.RemainderAmmo, myRole.Ammo));

            Player me = Global.MainMeManager.MainPlayer;
            // The front background is shown while the escort fleet is not at home.
            GameObjectD.MySetActive(myFrontBG, !me.IsInHome(Guard));
            GameObjectD.MySetActive(myNewRoleInfoGo, me.CanEquipOneRoleByEmptyPos(myRole));
        }

        void SetTextContent(Text target, String content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        void OnClick()
        {
            bool IsBack = true;
            Player me = Global.MainMeManager.MainPlayer;
            int Cost = 0;
            IsBack = me.IsInHome(Guard);
            // The recall price is MyEscortToHomeCost times CalcFuelCost over all escort roles: 2 ×
            // 15 gives 30.
            Cost = me.MyEscortToHomeCost * me.CalcFuelCost(me.myGuardRoles);
            // While the fleet is away the method always returns here: ShipToHome runs only if the
            // box is confirmed, and the attribute screen never opens.
            if (!IsBack)
            {
                string Tip = string.Format("护卫舰队正在前线\n是否消耗{0}燃油将其召回？", Cost);
                MessageBox.ShowMsg(Tip, delegate ()
                {
                    me.ShipToHome(Guard);
                }, delegate ()
                {
                });
                return;
            }
            MyRoleAttrib go = GuiManager.Instance.Open(MyRoleAttrib.GuiName) as MyRoleAttrib;
            GameObjectD.MySetActive(go.gameObject, true);
            // At home, the attribute screen opens for this role with false as the second argument.
            go.SetRoleAttrib(myRole, false);
        }
    }
}
