/*
 * Displays one reward cell: a bonus entry's count, its icon and a quality frame, plus a click that
 * opens details. InitData stores the BonusData and loads sprites from Resources according to the
 * bonus type. Equipment types build an Equip for its icon and quality, Money uses the item sprite,
 * and role types generate a Role for its model and rarity. OnClick reads the stored data again and
 * opens equip info, role attributes or a message box with the item description.
 */
using UnityEngine;
using UnityEngine.UI ;
using Common;

namespace ClientLogic
{
    public class SpoilsTemplate : MonoBehaviour
    {
        public Button SpoilsButton ;
        /// <summary>
        /// 数量
        /// </summary>
        public Text CounText ;
        /// <summary>
        /// 获取icon
        /// </summary>
        public Image Icon ;
        public Image myQualityFlag;
        /// <summary>
        /// Set by InitData and read by OnClick, so InitData must run before the cell's button is
        /// clicked.
        /// </summary>
        private BonusD.BonusData data ;

        public void InitData( BonusD.BonusData data)
        {
            this.data = data;
            CounText.text = data.num.ToString();
            SpoilsButton.onClick.AddListener(OnClick);

            // Bonus types other than the listed equipment, money and role types match no branch,
            // so the icon and quality flag keep whatever state they had.
            if (data.type == BonusType.Equip || data.type == BonusType.EType)
            {
                Equip equip = PropertyD.Instance.CreatePropertyEntity<Equip>(this.data.id);
                myQualityFlag.gameObject.MySetActive(true);
                Icon.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + equip.Icon);
                // The sprite name uses the quality enum's integer value; for example, quality 3
                // loads "sprite/normal/quality_3".
                myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)equip.Quality);
            }
            else if (data.type == BonusType.Money)
            {
                // Money has no quality, so its frame is hidden.
                myQualityFlag.gameObject.MySetActive(false);
                Icon.sprite = Resources.Load<Sprite>("sprite/item/item_" + this.data.id);
            }
            else if (data.type == BonusType.RType || data.type == BonusType.Role)
            {
                // A display Role is generated from the bonus id only to read its Model and Rare
                // for the sprites.
                Role role = Singleton<CombatInfoManager>.getInstance().GenerateRole(false, new RoleCreateInfo(data.id.ToString(), 1, 0));
                Icon.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_" + role.Model);
                // Only this branch allows the quality image to be unassigned.
                if (myQualityFlag != null)
                {
                    myQualityFlag.gameObject.MySetActive(true);
                    myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)role.Rare);
                }
            }
        }
        void OnClick()
        {
            if (data.type == BonusType.Equip || data.type == BonusType.EType)
            {
                Equip equip = PropertyD.Instance.CreatePropertyEntity<Equip>(data.id);
                EquipSimpleInfo es = (EquipSimpleInfo)GuiManager.Instance.Open(EquipSimpleInfo.GuiName);
                es.SetEquipInfo(equip);
            }
            else if (data.type == BonusType.Role || data.type == BonusType.RType)
            {
                MyRoleAttrib att = GuiManager.Instance.Open(MyRoleAttrib.GuiName) as MyRoleAttrib;
                att.gameObject.MySetActive(true);
                Role r = Singleton<CombatInfoManager>.getInstance().GenerateRole(false, new RoleCreateInfo(data.id.ToString(), 1, 0));
                att.SetRoleAttrib(r, false);
            }
            else if (data.type == BonusType.Money)
            {
                // Money rewards are looked up as an ItemTemplate, and its Description is shown in
                // a confirm box.
                Common.ItemTemplate template = PropertyD.Instance.GetPropertyTemplate(data.id) as Common.ItemTemplate;
                MessageBoxSure.ShowMsg(template.Description, null);
            }

        }
    }


}
