/*
 * Draws one equipment slot in the handbook page. SetEquipMent stores the equipment, or null, and
 * redraws. Null hides myEquipShow and clears the texts; otherwise the icon, quality frame, name,
 * count and type are shown. Clicking a filled slot opens the EquipSimpleInfo panel through
 * GuiManager with this slot's Equip data.
 */
using ClientLogic;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class HandBookInfoItem : BaseGui
    {
        public Text myNameText;
        public Text myTypeText;
        public Text myNumText;

        public Image myIcon;
        public Image myQuality;

        public GameObject myEquipShow;
        public Button myEquipBtn;

        private EquipMent myEquipMent;

        void Awake()
        {
            // Bound once when the component wakes.
            this.myEquipBtn.onClick.AddListener(this.OnClickEquipBtn);
        }

        public void SetEquipMent(EquipMent equipMent)
        {
            this.myEquipMent = equipMent;
            this.RefreshAttrib();
        }

        // 点击装备栏，显示装备简略信息
        private void OnClickEquipBtn()
        {
            // Empty slots ignore clicks.
            if (this.myEquipMent == null)
            {
                return;
            }
            // Open loads the panel on first use; the direct cast throws if the loaded component is
            // not EquipSimpleInfo.
            EquipSimpleInfo sinfo = (EquipSimpleInfo)GuiManager.Instance.Open(EquipSimpleInfo.GuiName);
            sinfo.SetEquipInfo(myEquipMent.Equip);
        }

        private void RefreshAttrib()
        {
            // 清空信息
            if (myEquipMent == null)
            {
                // Only the texts are cleared; the icon and quality sprites keep their last values.
                this.myEquipShow.gameObject.MySetActive(false);
                this.SetTextContent(this.myNameText, string.Empty);
                this.SetTextContent(this.myNumText, string.Empty);
                this.SetTextContent(this.myTypeText, string.Empty);
            }
            else
            {
                // 本装备类型信息
                this.myEquipShow.gameObject.MySetActive(true);
                // 贴图
                myIcon.sprite = Resources.Load<Sprite>("sprite/equip/" + "equip_" + myEquipMent.Equip.Icon);
                // The quality enum is cast to int, so the path ends in its number, e.g.
                // "quality_2".
                myQuality.sprite = Resources.Load<Sprite>("sprite/normal/" + "quality_" + (int)myEquipMent.Equip.Quality);
                // 名字
                this.SetTextContent(this.myNameText, this.myEquipMent.Equip.Name);
                // 数量
                this.SetTextContent(this.myNumText, string.Format("×{0}", this.myEquipMent.EquipNum));
                // 类型
                this.SetTextContent(this.myTypeText, string.Format("{0}", this.myEquipMent.Equip.EquipTypeName));
            }
        }

        // 赋值显示
        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }
    }
}
