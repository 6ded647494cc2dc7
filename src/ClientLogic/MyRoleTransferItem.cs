/*
 * Fills one slot of the transfer list with a ship's icon, quality, stars, name, type, level,
 * transfer marker and duty badge. Clicking the slot opens the transfer detail panel for that ship.
 * MyRoleTransfer drives it through SetRole and passes null for slots past the end of the list,
 * which hides the slot's button.
 */
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /**
    * 我的舰队界面，中间面板，每一项
    **/
    public class MyRoleTransferItem : BaseGui
    {
        //背景
        public Button myBackgroundBtn;
        public Image myIcon;
        public Image myStars;
        public Image myQualityFlag;
        public Text myNameText;
        public Text myTypeText;
        public Text myLevelText;

        public GameObject myNewTransferGo;

        public GameObject myDutyBG;
        public Text myDuty;

        private Role myRole;

        void Awake() {
            myBackgroundBtn.onClick.AddListener(OnClick);
        }

        /// <summary>
        /// Null is a valid input and means an empty slot.
        /// </summary>
        public void SetRole(Role _myRole) {
            myRole = _myRole;
            RefreshInfo();
        }

        void OnClick()
        {
            // Empty slots ignore clicks.
            if (myRole == null)
            {
                return;
            }
            MyTransferInfo myTransferInfo = GuiManager.Instance.Open(MyTransferInfo.GuiName) as MyTransferInfo;
            GameObjectD.MySetActive(myTransferInfo.gameObject, true);
            myTransferInfo.SetRoleInTransfer(myRole);
        }

        private void RefreshInfo()
        {
            if (myRole == null)
            {
                // Returns before touching any sprite or text, so values left from a previous ship
                // are not cleared.
                GameObjectD.MySetActive(myBackgroundBtn.gameObject, false);
                return;
            }
            else
            {
                GameObjectD.MySetActive(myBackgroundBtn.gameObject, true);
            }

            myIcon.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_" + myRole.Model);
            myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)myRole.Rare);
            myStars.sprite = Resources.Load<Sprite>("sprite/normal/stars_" + myRole.MainChapter);
            SetTextContent(myNameText, myRole.Name);
            SetTextContent(myTypeText, myRole.TypeName);
            SetTextContent(myLevelText, myRole.Level.ToString());
            // The marker shows when the main player reports that this ship can be transferred.
            GameObjectD.MySetActive(myNewTransferGo, Global.MainMeManager.MainPlayer.CanTransfer(myRole));
            GameObjectD.MySetActive(myDutyBG, myRole.HasAntiSub()||myRole.HasService()||myRole.HasSupply());
            // The checks run in order, so a ship with several duties shows the last match.
            if (myRole.HasAntiSub()) {
                SetTextContent(myDuty, "反潜");
            }
            if (myRole.HasService()) {
                SetTextContent(myDuty, "维修");
            }
            if (myRole.HasSupply()) {
                SetTextContent(myDuty, "补给");
            }
        }

        /// <summary>
        /// Missing Text fields are skipped.
        /// </summary>
        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }
    }
}
