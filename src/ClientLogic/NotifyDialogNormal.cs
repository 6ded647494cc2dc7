/*
 * Runs one branching story dialog from the dialog table. SetDialog fills the text and speaker and
 * shows one choice button per Action entry, up to the number of buttons. A click on the panel
 * itself advances only when no choice button is visible; a choice click passes its index to the
 * dialog's script and bonus list. Both paths then follow Next into the same panel, or hide the
 * panel when Next is 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
	/// <summary>
	/// 对话情节通用弹窗，左边人物说，右边主角说，只是逻辑部分不一样，摆设位置和样式都一样所以简易做到一个类
	/// </summary>
	public class NotifyDialogNormal : BaseGui
	{
		public static readonly string GuiName = "NotifyDialogNormal";

		public Text title;

		public Text content;

		public Text myName;

		public Image myImage;

		public List<Button> myButtonList;

        public Button myCanSkip;

        /// <summary>
        /// Id of the dialog on show. SetDialog sets it and both click handlers read it.
        /// </summary>
        private int dialogId;
		/// <summary>
		/// Cached in Awake and used as the loop bound in SetDialog.
		/// </summary>
		private int myButtonCount;
        private UGUIEventListener myEventListener;

        /// <summary>
        /// Set by SetDialog and kept across Next chains; NotifyDialogManager.IsDialogActive reads
        /// it.
        /// </summary>
        public bool CanBlockGuide = true;

        void Awake()
        {
            this.myButtonCount = myButtonList.Count;
            // Click listener on the whole panel; removing before adding keeps a single handler.
            myEventListener = UGUIEventListener.Get(base.gameObject);
            myEventListener.MyOnClick -= MyEventListener_onClick;
            myEventListener.MyOnClick += MyEventListener_onClick;

			myCanSkip.onClick.AddListener( OnClickSkip );

            foreach (var btn in myButtonList)
            {
                // Each lambda captures its own button, so OnBtnClicked can find that button's
                // index.
                btn.onClick.AddListener(() =>
                {
                    this.OnBtnClicked(btn);
                });
            }
        }


        void Start()
        {
        }


        void OnDestroy()
        {
        }

        private void MyEventListener_onClick(GameObject go)
        {
			bool flag = false;
            // Any visible choice button blocks panel clicks, so a dialog with choices advances
            // only through a button.
            foreach (var btn in myButtonList)
            {
                if (btn.gameObject.activeInHierarchy)
                {
					return;
                }
            }


			Common.DialogTemplate dialog = Common.DialogD.Instance.GetDialogTemplate(dialogId);
			if (dialog == null)
			{
                this.gameObject.MySetActive( false );
                return;
			}
			if (dialog.ApplyScript != 0)
			{
				// Panel clicks run the script with choice index 0.
				Common.FormulaD.Instance.InvokeScript(dialog.ApplyScript, new object[] { 0, dialog });
			}
			
			// A non-zero Next loads the following dialog into this same panel and keeps the
			// current CanBlockGuide.
			if(dialog.Next != 0){
                this.SetDialog(dialog.Next, this.CanBlockGuide);
                return;
            }

            if (!flag)
            {
                this.gameObject.MySetActive( false );
            }

		}
        private void OnBtnClicked(Button currentBtn)
        {
            Common.DialogTemplate dialog = Common.DialogD.Instance.GetDialogTemplate(this.dialogId);
			if (dialog == null)
			{
                this.gameObject.MySetActive( false );
                return;
            }
			// This index matches the Action index the button was labelled with in SetDialog.
			int btnIndex = myButtonList.IndexOf(currentBtn);

            if (dialog.ApplyScript != 0)
			{
				Common.FormulaD.Instance.InvokeScript(dialog.ApplyScript, new object[] { btnIndex, dialog});
			}

			// Bonus is indexed by choice. A choice past the end of the list, or with an empty
			// entry, gives no reward.
			List<string> list = dialog.Bonus;
			if (list.Count > btnIndex)
			{
				string boundId = list[btnIndex];
				if (!string.IsNullOrEmpty(boundId))
				{
					// Rolls the bonus, adds it to the player's baggage tagged as a story gain,
					// then shows a notice.
					Common.BonusD.BonusData data = Common.BonusD.Instance.RandomBonus(boundId, true);
					Global.MainMeManager.MainPlayer.BonusToBaggage(data, Common.ItemGainSource.STORY);
					// Role bonuses take their name from the role table; anything else takes it
					// from the equip or item template, chosen by IsEquip.
					if (data.type == Common.BonusType.RType || data.type == Common.BonusType.Role)
					{
						Common.RoleTemplate roleT = Common.RoleDataD.Instance.GetRoleTemplate(data.id);
						SystemNotify.ShowNotify(string.Format("获得 {0}", roleT.Name), 2f);
					}
					else
                    {
                        Common.PropertyTemplate t = Common.PropertyD.Instance.GetPropertyTemplate(data.id);
                        string name;
                        if (Common.PropertyD.Instance.IsEquip(data.id))
                        {
                            name = (t as Common.EquipTemplate).Name;
                        }
                        else
                        {
                            name = (t as Common.ItemTemplate).Name;
                        }
                        // The format puts the name before the count, so a bonus of 3 shows the
                        // name followed by × 3.
                        SystemNotify.ShowNotify(string.Format("获得 {1} × {0}", data.num, name), 2f);
					}
				}
			}
            if (dialog.Next != 0)
            {
                this.SetDialog(dialog.Next, this.CanBlockGuide);
                return;
            }

            this.gameObject.MySetActive( false );
        }

        private void OnClickSkip()
		{
            // Skip hides the panel at once, without running the script, giving bonuses or
            // following Next.
            this.gameObject.MySetActive( false );
		}

        public void SetDialog(int _dialogId, bool canBlockGuide = true)
		{
			this.dialogId = _dialogId;
            CanBlockGuide = canBlockGuide;
			Common.DialogTemplate dialog = Common.DialogD.Instance.GetDialogTemplate(this.dialogId);
			// An unknown id is only logged and the panel keeps its previous content. dialogId now
			// holds the unknown id, so the next panel or choice click hides the panel.
			if (dialog == null)
			{
				Common.LogUtils.Info(" dialogId: " + this.dialogId);
				return;
			}
			

			this.myCanSkip.gameObject.MySetActive( dialog.CanSkip );
			this.content.text = dialog.Content;
			int size = dialog.Action.Count;
			// Buttons beyond the Action count are hidden, and Action entries beyond the button
			// count get no button. Example: 2 actions with 3 buttons labels the first two and
			// hides the third.
			for (int index = 0; index < this.myButtonCount; index++)
			{
				Button button = this.myButtonList[index];
				if (index < size)
				{
                    button.gameObject.MySetActive( true );
					button.GetComponentInChildren<Text>().text = dialog.Action[index];
				}
                else
                {
                    button.gameObject.MySetActive( false );
                }
            }
            // The speaker portrait loads by the dialog's Icon, and the name comes from the role
            // template of dialog.Role.
            this.myImage.sprite = Resources.Load<Sprite>("sprite/rolehead/h_" + dialog.Icon);
			Common.RoleTemplate roleT = Common.RoleDataD.Instance.GetRoleTemplate(dialog.Role);
			this.myName.text = roleT.Name;
		}
	}
}
