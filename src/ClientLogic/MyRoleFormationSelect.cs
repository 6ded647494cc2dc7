/*
 * Lets the player pick rarity, nation and ship type filters for the formation list and applies
 * them on confirm. Each toggle writes its choice straight into fields of the parent
 * MyRoleFormation as soon as it is switched on. The confirm button then closes this panel and asks
 * the parent to rebuild with SetMyFormation. Awake wires the fixed rarity and nation toggles and
 * builds the type toggles from the child toggles under myTypeToggleParnet, pairing each with an
 * entry of roleTypes by position. SetSelect must be called after Awake with a non-null parent,
 * because RefreshInfo and each handler read or write that parent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Common;
using System.Collections.Generic;

namespace ClientLogic
{
    public class MyRoleFormationSelect : BaseGui
    {
        public Button mySureBtn;

        public Toggle myToggleRareAll;
        public Toggle myToggleRareS;
        public Toggle myToggleRareA;
        public Toggle myToggleRareB;
        public Toggle myToggleRareC;

        public Toggle myToggleNationAll;
        public Toggle myToggleNationCHN;
        public Toggle myToggleNationSOV;
        public Toggle myToggleNationRUS;
        public Toggle myToggleNationUSA;
        public Toggle myToggleNationENG;
        public Toggle myToggleNationJPN;
        public Toggle myToggleNationFRA;
        public Toggle myToggleNationGER;
        public Toggle myToggleNationITA;
        public Toggle myToggleNationOTH;
        public Toggle myToggleNationVIE;
        public Toggle myToggleNationKOR;
        public GameObject myTypeToggleParnet;
        public GameObject myNationToggleParnet;
        /// <summary>
        /// The visible type toggles, in the same order as roleTypes; the two lists share indexes.
        /// </summary>
        private List<Toggle> myTypeList;
        private List<Toggle> myNationList;
        /// <summary>
        /// Type values for the toggles: entry 0 is the value 0, used as the all-types choice,
        /// followed by the formation types from RoleDataD.
        /// </summary>
        private List<int> roleTypes;
        private List<int> roleNations;
        private MyRoleFormation myRoleFormation;

        void Awake()
        {
            mySureBtn.onClick.AddListener(OnSureClick);

            // Each lambda passes its own toggle, so one shared handler can tell which toggle
            // fired.
            myToggleRareAll.onValueChanged.AddListener((value) => { onToggleRareValueChanged(myToggleRareAll, value); });
            myToggleRareS.onValueChanged.AddListener((value) => { onToggleRareValueChanged(myToggleRareS, value); });
            myToggleRareA.onValueChanged.AddListener((value) => { onToggleRareValueChanged(myToggleRareA, value); });
            myToggleRareB.onValueChanged.AddListener((value) => { onToggleRareValueChanged(myToggleRareB, value); });
            myToggleRareC.onValueChanged.AddListener((value) => { onToggleRareValueChanged(myToggleRareC, value); });

            myToggleNationAll.onValueChanged.AddListener((value) => { onToggleNationValueChanged(myToggleNationAll, value); });
            myToggleNationCHN.onValueChanged.AddListener((value) => { onToggleNationValueChanged(myToggleNationCHN, value); });
            myToggleNationSOV.onValueChanged.AddListener((value) => { onToggleNationValueChanged(myToggleNationSOV, value); });
            myToggleNationRUS.onValueChanged.AddListener((value) => { onToggleNationValueChanged(myToggleNationRUS, value); });
            myToggleNationUSA.onValueChanged.AddListener((value) => { onToggleNationValueChanged(myToggleNationUSA, value); });
            myToggleNationENG.onValueChanged.AddListener((value) => { onToggleNationValueChanged(myToggleNationENG, value); });
            myToggleNationJPN.onValueChanged.AddListener((value) => { onToggleNationValueChanged(myToggleNationJPN, value); });
            myToggleNationFRA.onValueChanged.AddListener((value) => { onToggleNationValueChanged(myToggleNationFRA, value); });
            myToggleNationGER.onValueChanged.AddListener((value) => { onToggleNationValueChanged(myToggleNationGER, value); });
            myToggleNationITA.onValueChanged.AddListener((value) => { onToggleNationValueChanged(myToggleNationITA, value); });
            myToggleNationOTH.onValueChanged.AddListener((value) => { onToggleNationValueChanged(myToggleNationOTH, value); });
            myToggleNationVIE.onValueChanged.AddListener((value) => { onToggleNationValueChanged(myToggleNationVIE, value); });
            myToggleNationKOR.onValueChanged.AddListener((value) => { onToggleNationValueChanged(myToggleNationKOR, value); });

            // Child toggles are taken in hierarchy order. The first typesCount of them are used
            // and the rest are hidden; for example, 8 children and 5 types leave 3 hidden.
            var toggles = myTypeToggleParnet.GetComponentsInChildren<Toggle>();
            roleTypes = new List<int>() { 0 };
            roleTypes.AddRange(RoleDataD.Instance.GetAllFormationType());
            var typesCount = roleTypes.Count;

            var index = 0;
            myTypeList = new List<Toggle>();
            foreach (var toggle in toggles)
            {
                if (index < typesCount)
                {
                    // The foreach variable is a fresh variable each iteration in C#, so every
                    // listener keeps its own toggle.
                    toggle.onValueChanged.AddListener((value) => { onToggleTypeValueChanged(toggle, value); });
                    var roleTypeTemplate = RoleDataD.Instance.GetRoleTypeTemplate(roleTypes[index]);
                    // A type with no template is labeled with the all text.
                    var toggleStr = roleTypeTemplate == null ? "全部" : roleTypeTemplate.Name;
                    toggle.GetComponentInChildren<Text>().text = toggleStr;
                    GameObjectD.MySetActive(toggle.gameObject, true);
                    myTypeList.Add(toggle);
                }
                else
                {
                    GameObjectD.MySetActive(toggle.gameObject, false);
                }
                index++;
            }
        }

        /// <summary>
        /// Stores the parent whose filter fields the toggles edit, then sets each toggle to match
        /// those fields.
        /// </summary>
        public void SetSelect(MyRoleFormation parent)
        {
            this.myRoleFormation = parent;
            RefreshInfo();
        }

        /// <summary>
        /// The panel closes first, then the parent re-applies the filters using the values the
        /// toggles have already written.
        /// </summary>
        void OnSureClick()
        {
            Close();
            myRoleFormation.SetMyFormation();
        }

        /// <summary>
        /// Off events are ignored, so when the selection moves from one toggle to another only the
        /// newly selected one sets the filter. Letter grades map to colors: S to orange, A to
        /// purple, B to blue and C to green.
        /// </summary>
        private void onToggleRareValueChanged(Toggle toggle, bool isOn)
        {
            if (!isOn)
            {
                return;
            }

            if (myToggleRareAll == toggle)
            {
                myRoleFormation.myRoleRare = MyRoleRare.ALL;
            }
            else if (myToggleRareS == toggle)
            {
                myRoleFormation.myRoleRare = MyRoleRare.ORANGE;
            }
            else if (myToggleRareA == toggle)
            {
                myRoleFormation.myRoleRare = MyRoleRare.PURPLE;
            }
            else if (myToggleRareB == toggle)
            {
                myRoleFormation.myRoleRare = MyRoleRare.BLUE;
            }
            else  if (myToggleRareC == toggle)
            {
                myRoleFormation.myRoleRare = MyRoleRare.GREEN;
            }
        }

        /// <summary>
        /// Same pattern as rarity: only the toggle being turned on sets myRoleNation, and each
        /// toggle maps to the MyRoleNation value of the same name.
        /// </summary>
        private void onToggleNationValueChanged(Toggle toggle, bool isOn)
        {
            if (!isOn)
            {
                return;
            }

            if (myToggleNationAll == toggle)
            {
                myRoleFormation.myRoleNation = MyRoleNation.ALL;
            }
            else if (myToggleNationCHN == toggle)
            {
                myRoleFormation.myRoleNation = MyRoleNation.CHN;
            }
            else if (myToggleNationSOV == toggle)
            {
                myRoleFormation.myRoleNation = MyRoleNation.SOV;
            }
            else if (myToggleNationRUS == toggle)
            {
                myRoleFormation.myRoleNation = MyRoleNation.RUS;
            }
            else if (myToggleNationUSA == toggle)
            {
                myRoleFormation.myRoleNation = MyRoleNation.USA;
            }
            else if (myToggleNationENG == toggle)
            {
                myRoleFormation.myRoleNation = MyRoleNation.ENG;
            }
            else if (myToggleNationJPN == toggle)
            {
                myRoleFormation.myRoleNation = MyRoleNation.JPN;
            }
            else if (myToggleNationFRA == toggle)
            {
                myRoleFormation.myRoleNation = MyRoleNation.FRA;
            }
            else if (myToggleNationGER == toggle)
            {
                myRoleFormation.myRoleNation = MyRoleNation.GER;
            }
            else if (myToggleNationITA == toggle)
            {
                myRoleFormation.myRoleNation = MyRoleNation.ITA;
            }
            else if (myToggleNationOTH == toggle)
            {
                myRoleFormation.myRoleNation = MyRoleNation.OTH;
            }
            else if (myToggleNationVIE == toggle)
            {
                myRoleFormation.myRoleNation = MyRoleNation.VIE;
            }
            else if (myToggleNationKOR == toggle)
            {
                myRoleFormation.myRoleNation = MyRoleNation.KOR;
            }
        }

        /// <summary>
        /// Uses the same rule as the other filters: an off event changes nothing.
        /// </summary>
        private void onToggleTypeValueChanged(Toggle toggle, bool isOn)
        {
            if (!isOn)
            {
                return;
            }

            // The toggle's position in myTypeList picks the type; for example, the third visible
            // toggle sets roleTypes[2], which is the second formation type.
            myRoleFormation.myRoleType = this.roleTypes[this.myTypeList.IndexOf(toggle)];
        }

        /// <summary>
        /// Setting isOn on a Unity Toggle raises onValueChanged when the value changes, so the
        /// handlers run here too, but they only write back the values just read from the parent.
        /// </summary>
        private void RefreshInfo()
        {
            var rar = myRoleFormation.myRoleRare;
            myToggleRareAll.isOn = MyRoleRare.ALL == rar;
            myToggleRareS.isOn = MyRoleRare.ORANGE == rar;
            myToggleRareA.isOn = MyRoleRare.PURPLE == rar;
            myToggleRareB.isOn = MyRoleRare.BLUE == rar;
            myToggleRareC.isOn = MyRoleRare.GREEN == rar;

            var nat = myRoleFormation.myRoleNation;
            myToggleNationAll.isOn = MyRoleNation.ALL == nat;
            myToggleNationCHN.isOn = MyRoleNation.CHN == nat;
            myToggleNationSOV.isOn = MyRoleNation.SOV == nat;
            myToggleNationRUS.isOn = MyRoleNation.RUS == nat;
            myToggleNationUSA.isOn = MyRoleNation.USA == nat;
            myToggleNationENG.isOn = MyRoleNation.ENG == nat;
            myToggleNationJPN.isOn = MyRoleNation.JPN == nat;
            myToggleNationFRA.isOn = MyRoleNation.FRA == nat;
            myToggleNationGER.isOn = MyRoleNation.GER == nat;
            myToggleNationITA.isOn = MyRoleNation.ITA == nat;
            myToggleNationOTH.isOn = MyRoleNation.OTH == nat;
            myToggleNationVIE.isOn = MyRoleNation.VIE == nat;
            myToggleNationKOR.isOn = MyRoleNation.KOR == nat;

            var type = myRoleFormation.myRoleType;
            var index = 0;
            // If the parent's type matches none of the entries, every type toggle ends up off.
            foreach (var myType in this.myTypeList)
            {
                myType.isOn = roleTypes[index] == type;
                index++;
            }
        }

        /// <summary>
        /// Writes only when a label is assigned.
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
