/*
 * Shows a role's current stats and six equipment slots next to those of the role it would become,
 * along with the required level and two item costs, and performs the change on request.
 * SetRoleInTransfer must be called first. It looks up the transfer template by the role's Id,
 * builds the target role at the same level and experience, and fills the panel. OnTransferClick
 * re-reads the same template, checks the level and both costs in order, and only then calls
 * TransferRole and closes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    /// <summary>
    /// 角色改造
    /// </summary>
    public class MyTransferInfo : BaseGui
    {
        /// <summary>
        /// Key passed to GuiManager to open this window.
        /// </summary>
        public static readonly string GuiName = "RoleTransferInfo";
        /// <summary>
        /// 当前角色
        /// </summary>
        private Role myRole;
        /// <summary>
        /// 改造后的角色
        /// </summary>
        private Role toRole;

        #region 改造前数据
        /// <summary>
        /// 角色头像
        /// </summary>
        public Image myIcon;
        /// <summary>
        /// 角色阶级
        /// </summary>
        public Image myStars;
        /// <summary>
        /// 阵营图标
        /// </summary>
        public Image myNation;
        /// <summary>
        /// 品质底框
        /// </summary>
        public Image myQualityFlag;
        /// <summary>
        /// 角色名字
        /// </summary>
        public Text myNameText;
        /// <summary>
        /// 类型
        /// </summary>
        public Text myTypeText;
        /// <summary>
        /// 生命值
        /// </summary>
        public Text myHpText;
        /// <summary>
        /// 防御值
        /// </summary>
        public Text myDefenseText;
        /// <summary>
        /// 命中值
        /// </summary>
        public Text myHitrateText;
        /// <summary>
        /// 闪避值
        /// </summary>
        public Text myDodgeText;
        /// <summary>
        /// 移动力
        /// </summary>
        public Text myMoveText;
        #endregion


        #region 改造后数据
        /// <summary>
        /// 角色头像
        /// </summary>
        public Image toIcon;
        /// <summary>
        /// 角色阶级
        /// </summary>
        public Image toStars;
        /// <summary>
        /// 阵营图标
        /// </summary>
        public Image toNation;
        /// <summary>
        /// 品质底框
        /// </summary>
        public Image toQualityFlag;
        /// <summary>
        /// 角色名字
        /// </summary>
        public Text toNameText;
        /// <summary>
        /// 类型
        /// </summary>
        public Text toTypeText;
        /// <summary>
        /// 生命值
        /// </summary>
        public Text toHpText;
        /// <summary>
        /// 防御值
        /// </summary>
        public Text toDefenseText;
        /// <summary>
        /// 命中值
        /// </summary>
        public Text toHitrateText;
        /// <summary>
        /// 闪避值
        /// </summary>
        public Text toDodgeText;
        /// <summary>
        /// 移动力
        /// </summary>
        public Text toMoveText;
        #endregion

        /// <summary>
        /// Slots for the current role's equipment, indexed 0 to 5; the list must hold at least six
        /// entries.
        /// </summary>
        public List<HandBookInfoItem> myPreList;

        /// <summary>
        /// Slots for the target role's equipment, filled the same way and also needing six entries.
        /// </summary>
        public List<HandBookInfoItem> myNewList;


        /// <summary>
        /// Shows current level over required level, in red while the role falls short.
        /// </summary>
        public Text myLevelText;

        /// <summary>
        /// Amount texts for the two required items, shown as owned over needed.
        /// </summary>
        public Text myItem0Text;

        public Text myItem1Text;

        /// <summary>
        /// Names of the two required items, taken from their item templates.
        /// </summary>
        public Text myItem0NameText;

        public Text myItem1NameText;

        /// <summary>
        /// Icons of the two required items, loaded by class id.
        /// </summary>
        public Image myItem0Img;

        public Image myItem1Img;

        public Button myReturnBtn;

        public Button myTransferBtn;
        void Awake()
        {
            myReturnBtn.onClick.AddListener(OnReturnClick);
            myTransferBtn.onClick.AddListener(OnTransferClick);
        }

        public void SetRoleInTransfer(Role _myRole)
        {
            myRole = _myRole;
            // Fetches the transfer template by the current role's Id. The target role is generated
            // from the template's ToRole id as a string and keeps the current Level and Exp.
            var transfer = Common.RoleTransferD.Instance.GetRoleTransferTemplate(myRole.Id);
            toRole = CombatInfoManager.getInstance().GenerateRole(false, new RoleCreateInfo(transfer.ToRole.ToString()
                , myRole.Level, myRole.Exp));
            RefreshAttrib();
        }

        /// <summary>
        /// 刷新角色面板信息
        /// </summary>
        private void RefreshAttrib()
        {
            // 改造前
            myIcon.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_" + myRole.Model);
            // Sprite paths are built from MainChapter, Rare and Nation; Rare and Nation are cast
            // to int for the file suffix.
            myStars.sprite = Resources.Load<Sprite>("sprite/normal/stars_" + myRole.MainChapter);
            myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)myRole.Rare);
            myNation.sprite = Resources.Load<Sprite>("sprite/normal/nation_" + (int)myRole.Nation);
            
            SetTextContent(myNameText, myRole.Name);
            SetTextContent(myTypeText, myRole.TypeName);
            SetTextContent(myHpText, string.Format("生命 {0}/{1}", myRole.Hp, myRole.MaxHp));
            SetTextContent(myDefenseText, string.Format("防御 {0}", myRole.Defend));
            SetTextContent(myHitrateText, string.Format("命中 {0}", myRole.HitRate));
            SetTextContent(myDodgeText, string.Format("闪避 {0}", myRole.Dodge));
            SetTextContent(myMoveText, string.Format("移动 {0}", myRole.Move));
            EquipMent equipMent;
            // Slots 0 to 5 with no equipment are set to null, so a reused panel does not keep a
            // previous role's gear.
            for (int i = 0; i < 6; i++)
            {
                if (myRole.myEquipMents.TryGetValue(i, out equipMent))
                {
                    myPreList[i].SetEquipMent(equipMent);
                }
                else
                {
                    myPreList[i].SetEquipMent(null);
                }
            }

            #region 改造后
            toIcon.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_" + toRole.Model);
            toStars.sprite = Resources.Load<Sprite>("sprite/normal/stars_" + toRole.MainChapter);
            toQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)toRole.Rare);
            toNation.sprite = Resources.Load<Sprite>("sprite/normal/nation_" + (int)toRole.Nation);
            SetTextContent(toNameText, toRole.Name);
            SetTextContent(toTypeText, toRole.TypeName);
            // The target side shows full HP as MaxHp/MaxHp, not the current Hp used on the left.
            SetTextContent(toHpText, string.Format("生命 {0}/{1}", toRole.MaxHp, toRole.MaxHp));
            // Green marks a stat strictly higher than the current role's; equal or lower stays
            // white. For example, Defend 30 against 30 is white.
            toHpText.color = toRole.MaxHp > myRole.MaxHp ? Color.green : Color.white;
            SetTextContent(toDefenseText, string.Format("防御 {0}", toRole.Defend));
            toDefenseText.color = toRole.Defend > myRole.Defend ? Color.green : Color.white;
            SetTextContent(toHitrateText, string.Format("命中 {0}", toRole.HitRate));
            toHitrateText.color = toRole.HitRate > myRole.HitRate ? Color.green : Color.white;
            SetTextContent(toDodgeText, string.Format("闪避 {0}", toRole.Dodge));
            toDodgeText.color = toRole.Dodge > myRole.Dodge ? Color.green : Color.white;
            SetTextContent(toMoveText, string.Format("移动 {0}", toRole.Move));
            toMoveText.color = toRole.Move > myRole.Move ? Color.green : Color.white;
            for (int i = 0; i < 6; i++)
            {
                if (toRole.myEquipMents.TryGetValue(i, out equipMent))
                {
                    myNewList[i].SetEquipMent(equipMent);
                }
                else
                {
                    myNewList[i].SetEquipMent(null);
                }
            }
            #endregion

            // The template is fetched again by the same Id.
            Common.RoleTransferTemplate roleTransferT = Common.RoleTransferD.Instance.GetRoleTransferTemplate(myRole.Id);
            myLevelText.text = string.Format("{0}/{1}", myRole.Level, roleTransferT.NeedLevel);
            // Level 8 against NeedLevel 10 shows 8/10 in red; 10/10 is white.
            myLevelText.color = myRole.Level >= roleTransferT.NeedLevel ? Color.white : Color.red;

            // NeedItem is read as pairs of class id and amount. Only the first two pairs are used,
            // so it must hold at least two pairs of two values each.
            List<List<int>> needItem = roleTransferT.NeedItem;
            Common.Player player = Global.MainMeManager.MainPlayer;

            // The text uses the formatted amount description, but the colour compares the raw
            // amount: owning 3 of a needed 5 gives red.
            myItem0Text.text = string.Format("{0}/{1}", player.GetPropertyAmountDesc(needItem[0][0]), needItem[0][1]);
            myItem0Text.color = player.GetPropertyAmount(needItem[0][0]) >= needItem[0][1] ? Color.white : Color.red;
            myItem1Text.text = string.Format("{0}/{1}", player.GetPropertyAmountDesc(needItem[1][0]), needItem[1][1]);
            myItem1Text.color = player.GetPropertyAmount(needItem[1][0]) >= needItem[1][1] ? Color.white : Color.red;

            // Names come from item templates, so both required class ids must resolve to
            // ItemTemplate.
            Common.ItemTemplate itemTemplate = Common.PropertyD.Instance.GetPropertyTemplate<Common.ItemTemplate>(needItem[0][0]);
            SetTextContent(myItem0NameText, itemTemplate.Name);
            Common.ItemTemplate itemTemplate1 = Common.PropertyD.Instance.GetPropertyTemplate<Common.ItemTemplate>(needItem[1][0]);
            SetTextContent(myItem1NameText, itemTemplate1.Name);

            myItem0Img.sprite = Resources.Load<Sprite>("sprite/item/item_" + needItem[0][0]);
            myItem1Img.sprite = Resources.Load<Sprite>("sprite/item/item_" + needItem[1][0]);
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        private void OnReturnClick()
        {
            Close();
        }

        private void OnTransferClick()
        {
            // Checks run in a fixed order: level, then item 0, then item 1. Only the first failure
            // is shown as a notice, and TransferRole is not called.
            Common.RoleTransferTemplate roleTransferT = Common.RoleTransferD.Instance.GetRoleTransferTemplate(myRole.Id);
            List<List<int>> needItem = roleTransferT.NeedItem;
            Common.Player player = Global.MainMeManager.MainPlayer;
            if (myRole.Level < roleTransferT.NeedLevel)
            {
                SystemNotify.ShowNotify("等级不足", 2f);
                return;
            }
            if (player.GetPropertyAmount(needItem[0][0]) < needItem[0][1])
            {
                Common.ItemTemplate itemTemplate = Common.PropertyD.Instance.GetPropertyTemplate<Common.ItemTemplate>(needItem[0][0]);
                SystemNotify.ShowNotify(string.Format("{0}不足", itemTemplate.Name), 2f);
                return;
            }
            if (player.GetPropertyAmount(needItem[1][0]) < needItem[1][1])
            {
                Common.ItemTemplate itemTemplate = Common.PropertyD.Instance.GetPropertyTemplate<Common.ItemTemplate>(needItem[1][0]);
                SystemNotify.ShowNotify(string.Format("{0}不足", itemTemplate.Name), 2f);
                return;
            }
            // Once every check passes, the change goes to the player's TransferRole and the window
            // closes without refreshing.
            player.TransferRole(myRole);
            Close();
        }
    }
}
