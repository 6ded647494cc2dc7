/*
 * Hosts the story-dialog window. It checks each dialog id against the dialog table and passes it
 * to the first NotifyDialogNormal child.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
	public class NotifyDialogManager : BaseGui
	{
		public static readonly string GuiName = "StoryDialog";

        public NotifyDialogNormal[] NotifyDialogNormalList;
		
		private int myDialogId;

		/// <summary>
		/// Opens the window and shows the dialog in one call; canBlockGuide passes through to the
		/// child.
		/// </summary>
		public static void ShowDialog(int id, bool canBlockGuide = true)
		{
			NotifyDialogManager gui = GuiManager.Instance.Open( GuiName ) as NotifyDialogManager;
			gui.SetDialog( id, canBlockGuide );
		}

		void Awake()
		{
		}


		void Start()
		{
		}


		void OnDestroy()
		{
			
		}

		/// <summary>
		/// True when any child dialog is active and marked CanBlockGuide. An active dialog opened
		/// with canBlockGuide false does not count.
		/// </summary>
		public bool IsDialogActive()
        {
			bool re = false;
			foreach (var item in NotifyDialogNormalList)
			{
                if (item.gameObject.activeSelf && item.CanBlockGuide)
                {
                    re = true;
                    break;
                }
            }
			return re;
		}

		public void CloseDialog()
		{
			foreach (var item in NotifyDialogNormalList)
			{
				if (item.gameObject.activeSelf)
				{
					item.gameObject.MySetActive(false);
				}
			}
		}

		public void SetDialog(int dialogId, bool canBlockGuide = true)
		{
			myDialogId = dialogId;
			Common.DialogTemplate dialog = Common.DialogD.Instance.GetDialogTemplate(myDialogId);
			if (dialog == null)
			{
                // A missing id is logged in red and no child is shown.
                Common.LogUtils.DebugPrintf($"{myDialogId} 不存在，请查看story.csv配置表", Common.PrintfColor.Red);
				return;
			}

			// This method only ever shows the first entry of NotifyDialogNormalList.
			var item = NotifyDialogNormalList[0];
            item.gameObject.MySetActive(true);
            item.SetDialog(myDialogId, canBlockGuide);
		}

    }
}
