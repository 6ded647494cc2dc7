/*
 * Builds the support-skill button bar each time the panel opens. Open finds the battle's CellGrid
 * and asks BattleStageD for the support role ids of the current map, closing at once if there are
 * none. It adds a single button, for role "101", only when the player's completed events contain
 * any of those ids. Clicking that button switches the grid into a cast-skill stage for the role,
 * and Close destroys the spawned buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Common;

namespace ClientLogic
{
    public class SkillGui : BaseGui
    {
        public static readonly string GuiName = "SkillGui";

        public GameObject ButtonTemplate;
        public GameObject Parent;

        CellGrid cellGrid;

        List<SupportRole> fortRoles = new List<SupportRole>();

        public override void Open()
        {
            base.Open();

            // Looked up by scene path on every Open, so a CombatField/CellGrid object must exist
            // in the scene whenever this panel opens.
            cellGrid = GameObject.Find("CombatField/CellGrid").GetComponent<CellGrid>();

            List<int> roleids = BattleStageD.Instance.GetSupportRole(Global.MainMeManager.MainPlayer.GetMapID());
            // With no support roles for the map, the panel closes immediately and no button is
            // built.
            if (roleids.Count == 0)
            {
                Close();
                return;
            }

            // A single matching completed event is enough to enable the button, however many ids
            // are listed.
            bool isChecked = false;
            foreach (int roleid in roleids)
            {
                if (Global.MainMeManager.MainPlayer.completedEvents.Contains(roleid))
                {
                    isChecked = true;
                }
            }
            if (isChecked)
            {
                SupportRole role = new SupportRole("101");
                fortRoles.Add(role);
                GameObject go = GameObject.Instantiate(ButtonTemplate);
                go.MySetActive(true);
                go.transform.SetParent(Parent.transform);
                go.transform.MySetLocalScale(Vector3.one);
                // The lambda captures this role instance, so its HasCast state is what the click
                // checks.
                go.GetComponent<Button>().onClick.AddListener(() => { OnClickFortButton(role); });
                go.GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite/skill/button_" + role.Icon);
                ShowGuide();
            }
        }

        void ShowGuide()
        {
            if (!Singleton<DataManager>.getInstance().ClientSeting.ShowTutorial)
            {
                return;
            }
            if (Guide.CanShowGuide("SupportGuide10"))
            {

            }
        }


        public override void Close()
        {
            base.Close();
            // Destroying the spawned children means the next Open starts from an empty Parent
            // rather than stacking a second button.
            ClearChild(Parent.transform);
        }

        void ClearChild(Transform parent)
        {
            foreach (Transform child in parent)
            {
                GameObject.Destroy(child.gameObject);
            }
        }

        void OnClickFortButton(SupportRole role)
        {
            
            // A role that has already cast only shows a message and leaves the grid's stage
            // unchanged.
            if (role.HasCast)
            {
                XUIMidMsg.QuickMsg(null, "已经释放过技能无法再次释放");
                return;
            }
            cellGrid.GameStage = new GameStageCastSkill(cellGrid, role);
            
        }
    }

}
