/*
 * Shows one entry of the ship handbook from a RoleTemplate rather than an owned Role. It opens the
 * handbook detail for that entry on a click or on a one-second long press. SetRole stores the
 * parent MyHandBook and the template and fills the entry, and drags are passed to the parent so
 * the list scrolls. The icon is shown only when the player owns a ship of that ClassID. The duty
 * label is worked out by scanning the template's equipment groups.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using Common;

namespace ClientLogic
{
    public class MyRoleHandBookItem : BaseGui
    {
        public Button myBackgroundBtn;
        public Image myIcon;            //角色医疗船图标
        public Image myStars;           //角色星级
        public Image myNation;          //国家
        public Image myQualityFlag;     //角色品质标志
        public Text myNameText;         //角色名称
        public Text myTypeText;         //角色类型

        public GameObject myDutyBG;
        public Text myDuty;

        private RoleTemplate myRole;
        private bool myMouseDown;
        /// <summary>
        /// Set while a drag is under way and cleared when it ends, so the click that ends a drag
        /// does not open the detail panel.
        /// </summary>
        private bool myDrag;        
        private UGUIEventListener myEventListener;
        private UnityEngine.Coroutine myRoleAttribCoro;
        private MyHandBook myRoleHandBook;

        void Awake()
        {
            myBackgroundBtn.onClick.AddListener(OnClick);

            myEventListener = UGUIEventListener.Get(this.gameObject);
            myEventListener.MyOnDown -= MyEventListener_onDown;
            myEventListener.MyOnUp -= MyEventListener_onUp;
            myEventListener.MyOnDown += MyEventListener_onDown;
            myEventListener.MyOnUp += MyEventListener_onUp;

            myEventListener.MyOnBeginDrag -= MyEventListener_OnBeginDrag;
            myEventListener.MyOnBeginDrag += MyEventListener_OnBeginDrag;

            myEventListener.MyOnDrag -= MyEventListener_OnDrag;
            myEventListener.MyOnDrag += MyEventListener_OnDrag;

            myEventListener.MyOnEndDrag -= MyEventListener_OnEndDrag;
            myEventListener.MyOnEndDrag += MyEventListener_OnEndDrag;
        }
        /// <summary>
        /// A null template hides the button.
        /// </summary>
        public void SetRole(MyHandBook parent,RoleTemplate _myRole)
        {
            myRoleHandBook = parent;
            myRole = _myRole;
            RefreshInfo();
        }

        private void MyEventListener_OnBeginDrag(GameObject go, PointerEventData eventData)
        {
            this.myMouseDown = false;
            this.myDrag = true;
            if (myRoleHandBook != null)
            {
                myRoleHandBook.OnBeginDrag(eventData);
            }
        }

        private void MyEventListener_OnDrag(GameObject go, PointerEventData eventData)
        {
            this.myMouseDown = false;
            this.myDrag = true;
            if (myRoleHandBook != null)
            {
                myRoleHandBook.OnDrag(eventData);
            }
        }

        private void MyEventListener_OnEndDrag(GameObject go, PointerEventData eventData)
        {
            this.myMouseDown = false;
            // Clearing the flag here lets later clicks through again.
            this.myDrag = false;
            if (myRoleHandBook != null)
            {
                myRoleHandBook.OnEndDrag(eventData);
            }
        }

        /// <summary>
        /// Starts a new one-second wait, stopping any wait still pending from an earlier press.
        /// </summary>
        private void MyEventListener_onDown(GameObject go)
        {
            this.myMouseDown = true;
            if (myRoleAttribCoro != null)
            {
                StopCoroutine(myRoleAttribCoro);
            }
            myRoleAttribCoro = StartCoroutine(DelayShowRoleAttrib());
        }

        private void MyEventListener_onUp(GameObject go)
        {
            this.myMouseDown = false;
        }
        /// <summary>
        /// Opens the detail one second after the press, only if the pointer is still down and no
        /// drag has started.
        /// </summary>
        IEnumerator DelayShowRoleAttrib()
        {
            yield return new WaitForSeconds(1.0f);
            if (this.myMouseDown)
            {
                var haGui = GuiManager.Instance.Open(HandBookInfo.GuiName) as HandBookInfo;
                haGui.SetHandBookInfo(myRole.ClassID);
            }
            yield return null;
        }

        private void RefreshInfo()
        {
            // With no template, the whole button is hidden and none of the template fields are
            // read.
            if (myRole == null)
            {
                GameObjectD.MySetActive(myBackgroundBtn.gameObject, false);
            }
            else
            {
                GameObjectD.MySetActive(myBackgroundBtn.gameObject, true);
                //医疗船图标
                myIcon.sprite = Resources.Load<Sprite>("sprite/rolemodel/M_" + myRole.Model);
                //品质图标
                myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + (int)myRole.Rare);
                //星级
                myStars.sprite = Resources.Load<Sprite>("sprite/normal/stars_" + myRole.MainChapter);
                //国名
                myNation.sprite = Resources.Load<Sprite>("sprite/normal/nation_" + (int)myRole.Nation);

                // The model icon stays hidden for ships the player does not own, while the name,
                // type, quality, stars and nation still show.
                GameObjectD.MySetActive(myIcon.gameObject, Global.MainMeManager.MainPlayer.HasRole(myRole.ClassID));

                SetTextContent(myNameText, myRole.Name);
                // The type name comes from looking up Rtype; the template's own Name is used as
                // the ship name.
                var roleType = RoleDataD.Instance.GetRoleTypeTemplate(myRole.Rtype);

                SetTextContent(myTypeText, roleType.Name);

                var isAntiSub = false;
                // Only the first entry of each equipment group is read, as an equipment type id. A
                // role counts as anti-sub if any group starts with an anti-sub type.
                foreach (var equipGroup in myRole.EquipGroup)
                {
                    var equipTypeTemplat = PropertyD.Instance.GetEquipTypeTemplate(equipGroup[0]);
                    if (equipTypeTemplat.IsAntiSub())
                    {
                        isAntiSub = true;
                        break;
                    }
                }

                var isService = false;
                // Repeats the same scan for repair, stopping at the first match.
                foreach (var equipGroup in myRole.EquipGroup)
                {
                    var equipTypeTemplat = PropertyD.Instance.GetEquipTypeTemplate(equipGroup[0]);
                    if (equipTypeTemplat.IsService())
                    {
                        isService = true;
                        break;
                    }
                }
                
                var isSupply = false;
                // Repeats the same scan for supply, stopping at the first match.
                foreach (var equipGroup in myRole.EquipGroup)
                {
                    var equipTypeTemplat = PropertyD.Instance.GetEquipTypeTemplate(equipGroup[0]);
                    if (equipTypeTemplat.IsSupply())
                    {
                        isSupply = true;
                        break;
                    }
                }

                // Later labels overwrite earlier ones, so supply is shown over repair, and repair
                // over anti-sub.
                GameObjectD.MySetActive(myDutyBG, isAntiSub || isService || isSupply);
                if (isAntiSub)
                {
                    SetTextContent(myDuty, "反潜");
                }
                if (isService)
                {
                    SetTextContent(myDuty, "维修");
                }
                if (isSupply)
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
        /// <summary>
        /// A click is dropped while myDrag is set; otherwise the detail panel opens for this
        /// template's ClassID.
        /// </summary>
        private void OnClick()
        {
            if (this.myDrag)
            {
                return;
            }
            var haGui = GuiManager.Instance.Open(HandBookInfo.GuiName) as HandBookInfo;
            haGui.SetHandBookInfo(myRole.ClassID);
        }
    }
}
