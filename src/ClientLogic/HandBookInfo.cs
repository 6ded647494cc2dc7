/*
 * Shows a handbook page for one unit class. SetHandBookInfo builds a preview Role for a class ID
 * at rank 1 through CombatInfoManager, and RefreshAttrib then fills the panel from it. Sprites are
 * loaded from Resources by model, rarity, main chapter and nation, and stat labels come from the
 * Role. Growth values come from the role type template, and access and description text from the
 * role template. Six equipment slots are handed to HandBookInfoItem entries, and the return button
 * closes the panel.
 */
using ClientLogic;
using Common;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// 兵种手册界面
    /// </summary>
    public class HandBookInfo : BaseGui
    {
        /// <summary>
        /// Used both as the GuiManager cache key and as the prefab name under Prefabs/UIPanel/.
        /// </summary>
        public static readonly string GuiName = "HandBookInfo";

        // 不存储，用于显示的兵种数据
        private Role myRole;

        public Image myIcon;
        public Image myStars;
        public Image myNation;
        public Image myQualityFlag;
        public Text myNameText;

        public Text myTypeText;
        public Text myHpText;
        public Text myAmmoText;
        public Text myCapacityText;
        public Text myCostText;
        public Text myDefenseText;
        public Text myAntiairText;
        public Text myHitrateText;
        public Text myDodgeText;
        public Text myHitrateUpText;
        public Text myDodgeUpText;
        public Text myMoveText;

        public Text myAccessWay;
        public Text myRoleDescription;

        // 配装信息
        public List<HandBookInfoItem> myPreList;

        public Button myReturnBtn;

        void Awake()
        {
            // Bound once in Awake; cached instances are reused by GuiManager, so this does not
            // repeat.
            this.myReturnBtn.onClick.AddListener(this.OnReturnClick);
        }
        /// <param name="classId">兵种ID</param>
        public void SetHandBookInfo(int classId)
        {
            // 默认预览品阶为1
            this.myRole = Singleton<CombatInfoManager>.getInstance().GenerateRole(false,
                new RoleCreateInfo(classId.ToString(), 1, 0));
            // myRole is replaced on every call, and RefreshAttrib reads it, so it cannot run
            // before the first SetHandBookInfo.
            this.RefreshAttrib();
        }

        // 刷新显示
        private void RefreshAttrib()
        {
            // Paths are built by concatenation, and enums are cast to int so their numeric value
            // appears, e.g. Rare 3 → "sprite/normal/quality_3"; a missing asset loads as null and
            // leaves the image without a sprite.
            myIcon.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_" + myRole.Model);
            myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)myRole.Rare);
            myStars.sprite = Resources.Load<Sprite>("sprite/normal/stars_" + myRole.MainChapter);
            myNation.sprite = Resources.Load<Sprite>("sprite/normal/nation_" + (int)myRole.Nation);

            // SetTextContent skips Text fields left unassigned in the prefab.
            this.SetTextContent(this.myNameText, this.myRole.Name);
            this.SetTextContent(this.myTypeText, this.myRole.TypeName);
            this.SetTextContent(this.myHpText, string.Format("生命 {0}", this.myRole.MaxHp));
            this.SetTextContent(this.myAmmoText, string.Format("载弹 {0}", this.myRole.Ammo));
            this.SetTextContent(this.myCapacityText, string.Format("载重 {0}", this.myRole.Load));
            this.SetTextContent(this.myCostText, string.Format("油耗 {0}", this.myRole.FuelCost));
            this.SetTextContent(this.myDefenseText, string.Format("防御 {0}", this.myRole.Defend));
            this.SetTextContent(this.myHitrateText, string.Format("命中 {0}", this.myRole.HitRate));
            this.SetTextContent(this.myDodgeText, string.Format("闪避 {0}", this.myRole.Dodge));

            // Rendered with a percent sign, e.g. AARate 30 → "防空 30%".
            this.SetTextContent(this.myAntiairText, string.Format("防空 {0}%", this.myRole.AARate));
            // Growth figures are read from the role type's template rather than from the Role
            // itself.
            RoleTypeTemplate roleTypeConfig = RoleDataD.Instance.GetRoleTypeTemplate(myRole.Rtype);
            this.SetTextContent(this.myHitrateUpText, string.Format("命中成长 {0}", roleTypeConfig.Hitrate));
            this.SetTextContent(this.myDodgeUpText, string.Format("闪避成长 {0}", roleTypeConfig.Dodge));
            this.SetTextContent(this.myMoveText, string.Format("移动 {0}", this.myRole.Move));

            // Slots 0 to 5 are fixed, so myPreList needs at least six entries; a slot missing from
            // myEquipMents is cleared by passing null.
            for (int i = 0; i < 6; i++)
            {
                EquipMent equip;
                if (myRole.myEquipMents.TryGetValue(i, out equip))
                {
                    myPreList[i].SetEquipMent(equip);
                }
                else
                {
                    myPreList[i].SetEquipMent(null);
                }

            }
            // Access way and description come from the template looked up by the Role's Id.
            RoleTemplate roleConfig = RoleDataD.Instance.GetRoleTemplate(myRole.Id);
            this.SetTextContent(this.myAccessWay, string.Format("{0}", roleConfig.AccessWay));
            this.SetTextContent(this.myRoleDescription, string.Format("{0}", roleConfig.RoleDescription));
        }

        // 赋值显示
        private void SetTextContent(Text target, string content)
        {
            // A null target is ignored, so a prefab can omit any label.
            if (target != null)
            {
                target.text = content;
            }
        }

        private void OnReturnClick()
        {
            this.Close();
        }
    }
}
