/*
 * Displays one equipment slot in the equipment grid. The parent passes an Equip or null through
 * SetEquipMent. Null hides the slot's background button, so an empty slot cannot be clicked. An
 * item loads its icon and quality sprites from Resources by name, and a click opens either a
 * recycle window or a simple info window, depending on whether a recycle template exists for its
 * ClassId.
 */
using Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

namespace ClientLogic
{
    using Image = UnityEngine.UI.Image;
    public class MyEquipItem : BaseGui
    {
        public Image myIcon;
        public Text myNameText;
        public Text myTypeText;
        public Text myNumText;
        public Button myBackGround;
        public Image myQualityFlag;

        private Equip myEquip;
        void Awake()
        {
            myBackGround.onClick.AddListener(OnClickBtn);
        }

        public void SetEquipMent(Equip equip)
        {
            myEquip = equip;
            RefreshAttrib();
        }
        
        /// <summary>
        /// Sprite paths are built from the item's Icon value and its Quality cast to int, for
        /// example quality 3 loads "sprite/normal/quality_3".
        /// </summary>
        private void RefreshAttrib()
        {
            if(myEquip == null)
            {
                GameObjectD.MySetActive(myBackGround.gameObject, false);
                return;
            }

            GameObjectD.MySetActive(myBackGround.gameObject, true);
            //icon
            myIcon.sprite = Resources.Load<Sprite>("sprite/equip/equip_"+myEquip.Icon);
            myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_"+(int)myEquip.Quality);
            
            SetTextContent(myNameText, myEquip.Name);
            SetTextContent(myNumText, string.Format("{0}", myEquip.Amount));
            SetTextContent(myTypeText, string.Format("{0}", myEquip.EquipTypeName));
        }

        private void SetTextContent(Text target, string content)
        {
            if(target != null)
            {
                target.text = content;
            }
        }

        /// <summary>
        /// The recycle window is used when RecycleD has a template for this ClassId; otherwise the
        /// simple info window is shown.
        /// </summary>
        private void OnClickBtn()
        {
            if (myEquip == null)
                return;
            var myTemplate = RecycleD.Instance.GetRecycleTemplate(myEquip.ClassId);
            if(myTemplate == null)
            {
                var my1 = GuiManager.Instance.Open(EquipSimpleInfo.GuiName) as EquipSimpleInfo;
                my1.SetEquipInfo(myEquip);
            }
            else
            {
                var my1 = GuiManager.Instance.Open(EquipRecycle.GuiName) as EquipRecycle;
                my1.SetPropertyEntityInfo(myEquip);
            }

           
        }
        
    }

}
