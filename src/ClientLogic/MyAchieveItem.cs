/*
 * Renders one achievement row from an AchievementTemplate: name, description, reward icon with
 * quality flag and amount, battle chapter, and which claim controls are visible. The reward is
 * previewed with RandomBonus(..., false); clicking the reward item draws it again with true and
 * opens a detail view chosen by the reward type. Clicking the bonus button records the claim on
 * the player; the row does not redraw itself here.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    public class MyAchieveItem : BaseGui
    {
        public Button myBonusBtn;
        public Button myBonusItemBtn;
        public Text myNameText;
        public Text myDescText;
        public Image myBonusImage;
        public Text myBonusText;
        public GameObject myBackGo;
        public Image myQualityFlag;
        public Text myBattleText;

        /// <summary>
        /// Null marks an empty cell of the owning list.
        /// </summary>
        private AchievementTemplate myAchievementTemplate;

        void Awake()
        {
            myBonusBtn.onClick.AddListener(OnClickBonus);
            myBonusItemBtn.onClick.AddListener(OnClickBonusItem);
        }

        public void SetAchieveItem(AchievementTemplate template)
        {
            myAchievementTemplate = template;
            RefreshInfo();
        }

        void RefreshInfo()
        {
            // A null template hides the overlay and returns, leaving texts and icons as they were.
            if (myAchievementTemplate == null)
            {
                myBackGo.MySetActive(false);
                return;
            }

            Player player = Global.MainMeManager.MainPlayer;
            // Completed and claimed shows the overlay and hides both buttons; completed but
            // unclaimed shows both buttons; not completed shows only the reward item button.
            if (player.IsCompletedAchievement(myAchievementTemplate.ID))
            {
                if (player.IsCompletedAchievementBonus(myAchievementTemplate.ID))
                {
                    myBackGo.MySetActive(true);
                    myBonusBtn.gameObject.MySetActive(false);
                    myBonusItemBtn.gameObject.MySetActive(false);
                }
                else
                {
                    myBackGo.MySetActive(false);
                    myBonusBtn.gameObject.MySetActive(true);
                    myBonusItemBtn.gameObject.MySetActive(true);
                }
            }
            else
            {
                myBackGo.MySetActive(false);
                myBonusBtn.gameObject.MySetActive(false);
                myBonusItemBtn.gameObject.MySetActive(true);
            }

            SetTextContent(myNameText, myAchievementTemplate.Name);
            SetTextContent(myDescText, AchievementD.Instance.GetDesc(myAchievementTemplate));

            // The three type checks below are independent; a type none of them matches leaves the
            // previous icon and flag in place.
            BonusD.BonusData achectmentBouns = BonusD.Instance.RandomBonus(myAchievementTemplate.Bouns, false);
            if (achectmentBouns.type == BonusType.Equip || achectmentBouns.type == BonusType.EType)
            {
                Equip bounEquip = PropertyD.Instance.CreatePropertyEntity<Equip>(achectmentBouns.id);
                if (null != myQualityFlag)
                {
                    myQualityFlag.gameObject.MySetActive(true);
                }
                // Equipment rewards build an entity to read its icon and quality.
                myBonusImage.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + bounEquip.Icon);
                if (null != myQualityFlag)
                {
                    myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)bounEquip.Quality);
                }
            }
            if (MyBonusType.eAchievementBonus_Item == achectmentBouns.type)
            {
                if (null != myQualityFlag)
                {
                    myQualityFlag.gameObject.MySetActive(false);

                }
                // Item rewards hide the quality flag and use the reward id in the sprite path.
                myBonusImage.sprite = Resources.Load<Sprite>("sprite/item/item_" + achectmentBouns.id);
            }
            if (achectmentBouns.type == BonusType.RType || achectmentBouns.type == BonusType.Role)
            {
                // Role rewards generate a role to read its model and rarity.
                Role bounRole = CombatInfoManager.getInstance().GenerateRole(false, new RoleCreateInfo(achectmentBouns.id.ToString(), 1, 0));
                myBonusImage.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_" + bounRole.Model);
                if (null != myQualityFlag)
                {
                    myQualityFlag.gameObject.MySetActive(true);
                    myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)bounRole.Rare);
                }
            }

            SetTextContent(myBonusText, achectmentBouns.num.ToString());

            // The battle text is the chapter field of the room template named by the achievement's
            // Battle.
            SetTextContent(myBattleText, RoomD.Instance.GetRoomTemplate(myAchievementTemplate.Battle).Chapter);
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        void OnClickBonus()
        {
            Player player = Global.MainMeManager.MainPlayer;
            // Records the claim by achievement ID; no bonus state is checked here.
            player.addCompletedAchievementBonus(myAchievementTemplate.ID);
        }
        void OnClickBonusItem()
        {
            // Same reward lookup as the preview but with true; equipment opens the equipment
            // panel, a role opens the attribute panel, an item shows its description.
            BonusD.BonusData achectmentBouns = BonusD.Instance.RandomBonus(myAchievementTemplate.Bouns, true);
            if (achectmentBouns.type == BonusType.Equip || achectmentBouns.type == BonusType.EType)
            {
                Equip bounEquip = PropertyD.Instance.CreatePropertyEntity<Equip>(achectmentBouns.id);
                EquipSimpleInfo equipSimpleInfo = GuiManager.Instance.Open(EquipSimpleInfo.GuiName) as EquipSimpleInfo;
                equipSimpleInfo.SetEquipInfo(bounEquip);
            }
            else if (achectmentBouns.type == BonusType.Role || achectmentBouns.type == BonusType.RType)
            {
                MyRoleAttrib myRoleAttrib = GuiManager.Instance.Open(MyRoleAttrib.GuiName) as MyRoleAttrib;
                myRoleAttrib.gameObject.MySetActive(true);
                Role bounRole = CombatInfoManager.getInstance().GenerateRole(false, new RoleCreateInfo(achectmentBouns.id.ToString(), 1, 0));
                myRoleAttrib.SetRoleAttrib(bounRole, false);
            }else if (MyBonusType.eAchievementBonus_Item == achectmentBouns.type)
            {
                ItemTemplate propIt= PropertyD.Instance.GetPropertyTemplate(achectmentBouns.id) as ItemTemplate;
                // Item description is shown in an OK box with no callback.
                MessageBoxSure.ShowMsg(propIt.Description, null);
            }
        }
    }
}
