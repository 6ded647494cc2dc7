/*
 * Shows one equipment slot of a role. With equipment bound it shows the icon, quality frame, name,
 * count and type. With none it hides the display object and blanks the texts.
 */
using UnityEngine;
using UnityEngine.UI;
namespace ClientLogic
{
    /// <summary>
    /// 角色身上配件
    /// </summary>
    public class MyTransferInfoItem : BaseGui
    {
        public Text myNameText;

        public Text myTypeText;

        public Text myNumText;

        public Image myIcon;

        public Image myQuality;

        public GameObject myEquipShow;

        EquipMent myEquipMent;

        private void Awake()
        {
        }
        /// <summary>
        /// 配置装备信息
        /// </summary>
        /// <param name="equipMent"></param>
        public void SetEquipMent(EquipMent equipMent)
        {
            // Re-renders at once; null is the empty-slot case.
            myEquipMent = equipMent;
            RefreshAttrib();
        }
        /// <summary>
        /// 刷新显示
        /// </summary>
        private void RefreshAttrib()
        {
            if (myEquipMent == null)
            {
                // Only the texts are cleared; the icon and quality sprites are not reset.
                myEquipShow.gameObject.MySetActive(false);
                SetTextContent(myNameText, string.Empty);
                SetTextContent(myNumText, string.Empty);
                SetTextContent(myTypeText, string.Empty);
            }
            else
            {
                myEquipShow.gameObject.MySetActive(true);
                // Sprites are loaded from Resources by the equipment's Icon and by its Quality
                // cast to int.
                myIcon.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myEquipMent.Equip.Icon);
                myQuality.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)myEquipMent.Equip.Quality);
                SetTextContent(myNameText, myEquipMent.Equip.Name);
                // The count shows as ×N, for example ×2.
                SetTextContent(myNumText, string.Format("×{0}", myEquipMent.EquipNum));
                SetTextContent(myTypeText, string.Format("{0}", myEquipMent.Equip.EquipTypeName));
            }
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }
    }
}
