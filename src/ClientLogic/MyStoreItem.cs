/*
 * Displays one stored item in a grid slot: icon, name and amount. With no item bound, the
 * background button is hidden. Clicking a bound item opens the recycle window only when the
 * recycle table has an entry for its class id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    // 仓库编制单条信息

    public class MyStoreItem : BaseGui
    {
        public Image myIcon;

        public Text myNameText;

        public Text myTypeText;

        public Text myNumText;
        public Button myBackGround;

        public Image myQualityFlag;

        private Item myItem;

        void Awake()
        {
            myBackGround.onClick.AddListener(OnClickBtn);
        }

        public void SetStoreItem(Item item)
        {
            // Null empties the slot. Every call re-renders straight away.
            myItem = item;
            RefreshAttrib();
        }

        private void RefreshAttrib()
        {
            if (myItem == null)
            {
                // Hiding the background button also makes an empty slot unclickable.
                myBackGround.gameObject.MySetActive(false);
                return;
            }
            else
            {
                myBackGround.gameObject.MySetActive(true);
            }

            // The icon sprite is loaded from Resources at sprite/item/item_ plus the item's Icon
            // value.
            myIcon.sprite = Resources.Load<Sprite>("sprite/item/item_" + myItem.Icon);
            SetTextContent(myNameText, myItem.Name);
            SetTextContent(myNumText, string.Format("{0}", myItem.Amount));
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        private void OnClickBtn()
        {
            if (myItem == null)
            {
                return;
            }

            var recycleTemplate = Common.RecycleD.Instance.GetRecycleTemplate(myItem.ClassId);
            // Items with no recycle template do nothing on click.
            if (recycleTemplate == null)
            {
                return;
            }

            EquipRecycle gui = GuiManager.Instance.Open(EquipRecycle.GuiName) as EquipRecycle;

            gui.SetPropertyEntityInfo(myItem);
        }
    }
}
