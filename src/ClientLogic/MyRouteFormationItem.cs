/*
 * Renders one role card: model, equipment icons, rarity, stars, name, type, level and a duty
 * label. Clicking a card tries to put its role on the current route through the player, and a
 * notice appears if the route is full. The card is empty when given a null role.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    public class MyRouteFormationItem : BaseGui
    {
        public Button myBackgroundBtn;
        public Image myIcon;
        public Image myIconA;
        public Image myIconB;
        public Image myStars;
        public Image myQualityFlag;
        public Text myNameText;
        public Text myTypeText;
        public Text myLevelText;
        public GameObject myDutyBG;
        public Text myDuty;

        private Role myRole;
        private RouteTemplate myRouteTemplate;

        private void Awake()
        {
            myBackgroundBtn.onClick.AddListener(OnClick);
        }

        /// <summary>
        /// The route is stored together with the role, because a click needs the route id to assign
        /// the role.
        /// </summary>
        public void SetRole(RouteTemplate routeTemplate, Role _myRole)
        {
            myRouteTemplate = routeTemplate;
            myRole = _myRole;
            RefreshInfo();
        }

        private void RefreshInfo()
        {
            // A null role hides only the card's button. Whether the whole card object is shown is
            // left to the caller.
            if (myRole == null)
            {
                GameObjectD.MySetActive(myBackgroundBtn.gameObject, false);
            }
            else
            {
                GameObjectD.MySetActive(myBackgroundBtn.gameObject, true);

                myIcon.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_" + myRole.Model);
                // Both equipment icons load the same sprite, from the role's `Escortship`.
                myIconA.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myRole.Escortship);
                myIconB.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myRole.Escortship);

                myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)myRole.Rare);

                // The star sprite is chosen by the role's `MainChapter` value.
                myStars.sprite = Resources.Load<Sprite>("sprite/normal/stars_" + myRole.MainChapter);

                SetTextContent(myNameText, myRole.Name);
                SetTextContent(myTypeText, myRole.TypeName);
                SetTextContent(myLevelText, myRole.Level.ToString());

                // The duty background shows when the role has any duty. The checks below overwrite
                // the same text, so a role with several duties shows the last one that matches:
                // supply over service over anti-sub.
                GameObjectD.MySetActive(myDutyBG, myRole.HasAntiSub() || myRole.HasService() || myRole.HasSupply());
                if(myRole.HasAntiSub())
                {
                    SetTextContent(myDuty, "反潜");
                }
                if(myRole.HasService())
                {
                    SetTextContent(myDuty, "维修");
                }
                if(myRole.HasSupply())
                {
                    SetTextContent(myDuty, "补给");
                }
            }
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        private void OnClick()
        {
            if (myRole == null)
            {
                return;
            }

            // The same handler serves cards in the team slots and in the roster. A false result
            // from the player means the role was not added, and a notice shows for 3 seconds.
            bool isAddSuccess = Global.MainMeManager.MainPlayer.RoleRoute(myRouteTemplate.RouteID, myRole);

            if (!isAddSuccess)
            {
                SystemNotify systemNotify = GuiManager.Instance.Open(SystemNotify.GuiName) as SystemNotify;
                GameObjectD.MySetActive(systemNotify.gameObject, true);
                systemNotify.SetSystemNotify("舰队已满", 3f);
                return;
            }
        }
    }
}
