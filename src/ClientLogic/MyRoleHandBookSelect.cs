/*
 * Filter panel for a handbook owned by MyHandBook, where the player picks a rarity, a nation and a
 * role type. Awake wires each toggle to a handler and builds the type toggles from RoleDataD's
 * handbook types, with a leading 0 entry. SetSelect must be called with the handbook before the
 * user touches any toggle, because every handler writes straight into that handbook's myRoleRare,
 * myRoleNation or myRoleType fields. RefreshInfo copies the handbook's current choice back onto
 * the toggles. The sure button closes the panel and calls SetMyHandBook so the handbook applies
 * the chosen filter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    public class MyRoleHandBookSelect : BaseGui
    {
        public Button mySureBtn;
        public Toggle myToggleRareAll;
        public Toggle myToggleRareX;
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

        /// <summary>
        /// Parent whose child Toggle components become the role type options, in hierarchy order.
        /// </summary>
        public GameObject myTypeToggleParnet;
        public GameObject myNationToggleParnet;

        /// <summary>
        /// Visible type toggles, kept parallel to roleTypes: the toggle at position i stands for
        /// roleTypes[i].
        /// </summary>
        private List<Toggle> myTypeList;
        private List<Toggle> myNationList;

        /// <summary>
        /// Handbook whose filter fields the handlers write. It is null until SetSelect runs.
        /// </summary>
        private MyHandBook myRoleHandBook;

        /// <summary>
        /// Type ids offered as options. Index 0 holds 0, paired with the first type toggle; the
        /// handbook's types follow in the order RoleDataD returns them.
        /// </summary>
        private List<int> roleTypes;

        private List<int> roleNations;

        void Awake()
        {

            mySureBtn.onClick.AddListener(OnSureClick);
            // The rarity and nation toggles each pass themselves to a shared handler, which
            // matches the sender by reference to pick the enum value.
            myToggleRareAll.onValueChanged.AddListener(value => { onToggleRareValueChanged(myToggleRareAll, value); });
            myToggleRareX.onValueChanged.AddListener(value => { onToggleRareValueChanged(myToggleRareX, value); });
            myToggleRareS.onValueChanged.AddListener(value => { onToggleRareValueChanged(myToggleRareS, value); });
            myToggleRareA.onValueChanged.AddListener(value => { onToggleRareValueChanged(myToggleRareA, value); });
            myToggleRareB.onValueChanged.AddListener(value => { onToggleRareValueChanged(myToggleRareB, value); });
            myToggleRareC.onValueChanged.AddListener(value => { onToggleRareValueChanged(myToggleRareC, value); });

            myToggleNationAll.onValueChanged.AddListener(value => { onToggleNationValueChanged(myToggleNationAll, value); });
            myToggleNationCHN.onValueChanged.AddListener(value => { onToggleNationValueChanged(myToggleNationCHN, value); });
            myToggleNationSOV.onValueChanged.AddListener(value => { onToggleNationValueChanged(myToggleNationSOV, value); });
            myToggleNationRUS.onValueChanged.AddListener(value => { onToggleNationValueChanged(myToggleNationRUS, value); });
            myToggleNationUSA.onValueChanged.AddListener(value => { onToggleNationValueChanged(myToggleNationUSA, value); });
            myToggleNationENG.onValueChanged.AddListener(value => { onToggleNationValueChanged(myToggleNationENG, value); });
            myToggleNationJPN.onValueChanged.AddListener(value => { onToggleNationValueChanged(myToggleNationJPN, value); });
            myToggleNationFRA.onValueChanged.AddListener(value => { onToggleNationValueChanged(myToggleNationFRA, value); });
            myToggleNationGER.onValueChanged.AddListener(value => { onToggleNationValueChanged(myToggleNationGER, value); });
            myToggleNationITA.onValueChanged.AddListener(value => { onToggleNationValueChanged(myToggleNationITA, value); });
            myToggleNationOTH.onValueChanged.AddListener(value => { onToggleNationValueChanged(myToggleNationOTH, value); });
            myToggleNationVIE.onValueChanged.AddListener(value => { onToggleNationValueChanged(myToggleNationVIE, value); });
            myToggleNationKOR.onValueChanged.AddListener(value => { onToggleNationValueChanged(myToggleNationKOR, value); });

            //Type
            var myTypeToggles = myTypeToggleParnet.GetComponentsInChildren<Toggle>();

            // Prepending 0 shifts every handbook type up one slot. If GetAllHandBookType returns 3
            // types, roleTypes holds 4 entries, the first four child toggles are shown and the
            // rest are hidden.
            roleTypes = new List<int>() { 0 };
            roleTypes.AddRange(RoleDataD.Instance.GetAllHandBookType());
            int roleTypesCount = roleTypes.Count;
            int index = 0;
            myTypeList = new List<Toggle>();
            // The order of children from GetComponentsInChildren decides which toggle gets which
            // type id, so reordering the children in the hierarchy changes the mapping.
            foreach (var myTypeToggle in myTypeToggles)
            {
                if (index < roleTypesCount)
                {
                    //绑定事件
                    myTypeToggle.onValueChanged.AddListener(value => { onToggleTypeValueChanged(myTypeToggle, value); });

                    //赋值Name
                    RoleTypeTemplate rt = RoleDataD.Instance.GetRoleTypeTemplate(roleTypes[index]);
                    // When no template is found for the id, the label falls back to the text 全部.
                    string name = (rt == null) ? "全部" : rt.Name;
                    // Writes to the first Text found under the toggle, so the label must be the
                    // first Text in its hierarchy.
                    myTypeToggle.GetComponentInChildren<Text>().text = name;
                    GameObjectD.MySetActive(myTypeToggle.gameObject, true);

                    //加入搜索列表
                    myTypeList.Add(myTypeToggle);
                }
                else
                {
                    GameObjectD.MySetActive(myTypeToggle.gameObject, false);
                }

                ++index;
            }
        }


        /// <summary>
        /// Stores the handbook, then syncs the toggles to its current filter. Both handlers and
        /// RefreshInfo dereference myRoleHandBook, so this must run first.
        /// </summary>
        public void SetSelect(MyHandBook parent)
        {
            myRoleHandBook = parent;
            RefreshInfo();
        }

        /// <summary>
        /// Closes before telling the handbook to rebuild. The handlers have already written the
        /// filter fields, so nothing is collected here.
        /// </summary>
        void OnSureClick()
        {
            Close();

            myRoleHandBook.SetMyHandBook();

        }

        /// <summary>
        /// Setting isOn raises onValueChanged for toggles being turned off as well. The early
        /// return makes only the toggle that became on write a value. X maps to RED, S to ORANGE, A
        /// to PURPLE, B to BLUE and C to GREEN.
        /// </summary>
        void onToggleRareValueChanged(Toggle toggle, bool isOn)
        {
            if (!isOn)
            {
                return;
            }

            if (myToggleRareAll == toggle)
            {
                myRoleHandBook.myRoleRare = MyRoleRare.ALL;

            }
            else if (myToggleRareX == toggle)
            {
                myRoleHandBook.myRoleRare = MyRoleRare.RED;

            }
            else if (myToggleRareS == toggle)
            {
                myRoleHandBook.myRoleRare = MyRoleRare.ORANGE;

            }
            else if (myToggleRareA == toggle)
            {
                myRoleHandBook.myRoleRare = MyRoleRare.PURPLE;

            }
            else if (myToggleRareB == toggle)
            {
                myRoleHandBook.myRoleRare = MyRoleRare.BLUE;

            }
            else if (myToggleRareC == toggle)
            {
                myRoleHandBook.myRoleRare = MyRoleRare.GREEN;

            }
        }

        /// <summary>
        /// Same pattern as the rarity handler: only the newly enabled toggle writes, and it is
        /// matched by reference against each nation field.
        /// </summary>
        void onToggleNationValueChanged(Toggle toggle, bool isOn)
        {
            if (!isOn)
            {
                return;
            }
            

            if (myToggleNationAll == toggle)
            {
                myRoleHandBook.myRoleNation = MyRoleNation.ALL;

            }
            else if (myToggleNationCHN == toggle)
            {
                myRoleHandBook.myRoleNation = MyRoleNation.CHN;

            }
            else if (myToggleNationSOV == toggle)
            {
                myRoleHandBook.myRoleNation = MyRoleNation.SOV;

            }
            else if (myToggleNationRUS == toggle)
            {
                myRoleHandBook.myRoleNation = MyRoleNation.RUS;

            }
            else if (myToggleNationUSA == toggle)
            {
                myRoleHandBook.myRoleNation = MyRoleNation.USA;

            }
            else if (myToggleNationENG == toggle)
            {
                myRoleHandBook.myRoleNation = MyRoleNation.ENG;

            }
            else if (myToggleNationJPN == toggle)
            {
                myRoleHandBook.myRoleNation = MyRoleNation.JPN;

            }
            else if (myToggleNationFRA == toggle)
            {
                myRoleHandBook.myRoleNation = MyRoleNation.FRA;

            }
            else if (myToggleNationGER == toggle)
            {
                myRoleHandBook.myRoleNation = MyRoleNation.GER;

            }
            else if (myToggleNationITA == toggle)
            {
                myRoleHandBook.myRoleNation = MyRoleNation.ITA;

            }
            else if (myToggleNationOTH == toggle)
            {
                myRoleHandBook.myRoleNation = MyRoleNation.OTH;

            }
            else if (myToggleNationVIE == toggle)
            {
                myRoleHandBook.myRoleNation = MyRoleNation.VIE;

            }
            else if (myToggleNationKOR == toggle)
            {
                myRoleHandBook.myRoleNation = MyRoleNation.KOR;

            }
        }

        /// <summary>
        /// Looks up the toggle's position in myTypeList and reads the id at that same index in
        /// roleTypes. For example, the third visible toggle has index 2, which gives roleTypes[2],
        /// the second handbook type.
        /// </summary>
        void onToggleTypeValueChanged(Toggle toggle, bool isOn)
        {
            if (!isOn)
            {
                return;
            }

            myRoleHandBook.myRoleType = this.roleTypes[this.myTypeList.IndexOf(toggle)];
        }
        /// <summary>
        /// Each isOn assignment can fire the matching handler, which writes the same value back
        /// into the handbook, so the sync leaves the filter unchanged.
        /// </summary>
        void RefreshInfo()
        {

            var rare = myRoleHandBook.myRoleRare;

            myToggleRareAll.isOn = rare == MyRoleRare.ALL;
            myToggleRareX.isOn = rare == MyRoleRare.RED;
            myToggleRareS.isOn = rare == MyRoleRare.ORANGE;
            myToggleRareA.isOn = rare == MyRoleRare.PURPLE;
            myToggleRareB.isOn = rare == MyRoleRare.BLUE;
            myToggleRareC.isOn = rare == MyRoleRare.GREEN;


            var nation = myRoleHandBook.myRoleNation;

            myToggleNationAll.isOn = nation == MyRoleNation.ALL;
            myToggleNationCHN.isOn = nation == MyRoleNation.CHN;
            myToggleNationSOV.isOn = nation == MyRoleNation.SOV;
            myToggleNationRUS.isOn = nation == MyRoleNation.RUS;
            myToggleNationUSA.isOn = nation == MyRoleNation.USA;
            myToggleNationENG.isOn = nation == MyRoleNation.ENG;
            myToggleNationJPN.isOn = nation == MyRoleNation.JPN;
            myToggleNationFRA.isOn = nation == MyRoleNation.FRA;
            myToggleNationGER.isOn = nation == MyRoleNation.GER;
            myToggleNationITA.isOn = nation == MyRoleNation.ITA;
            myToggleNationOTH.isOn = nation == MyRoleNation.OTH;
            myToggleNationVIE.isOn = nation == MyRoleNation.VIE;
            myToggleNationKOR.isOn = nation == MyRoleNation.KOR;

            // If the stored type is not among roleTypes, every type toggle ends up off.
            var type = myRoleHandBook.myRoleType;

            // The index walks roleTypes alongside myTypeList. This relies on the list having no
            // more entries than roleTypes, which Awake guarantees.
            int index = 0;
            foreach (var myTypeToggle in myTypeList)
            {
                myTypeToggle.isOn = roleTypes[index] == type;
                ++index;
            }

        }

        /// <summary>
        /// Writes the text only when a target is given; a null target is skipped.
        /// </summary>
        void SetTextContent(Text target, string content)
        {
            if (target != null)
                target.text = content;
        }


    }
}
