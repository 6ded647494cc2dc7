/*
 * Builds the bonus-dungeon menu. Init wires the tab and return buttons, clones one row per dungeon
 * template under the list parent, and fills the resource and remaining-attempt texts once. Open
 * runs each time the screen is shown: it opens the audio GUI and toggles the new-chapter and
 * new-tutorial markers from the main player's state. The tab handlers close this screen before
 * opening their target and set the player's combatUIType. Cleanup destroys the rows that Init
 * cloned.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;
namespace ClientLogic
{
	public class EctypeGui : BaseGui
	{
		public static readonly string GuiName = "EctypeGui";
		
		public Button myReturnBtn;
		public GameObject templateItem;
		public GameObject myItemParent;
		public Button myChapterContentBtn;
		public Button myEctypeGuiBtn;
		public Button myTutorialGuiBtn;
		public Button myInstructionsBtn;
		public Text myMoneyText;
		public Text myOilText;
		public Text myBombText;
		public Text myIronText;
		public Text myAluminumText;
		public GameObject myNewChapterGo;
		public GameObject myNewTutorialGo;
		public Text myRemainLimit;
		public override void Init()
		{
			base.Init();
			myReturnBtn.onClick.AddListener(OnClickReturn);
			myChapterContentBtn.onClick.AddListener(OnClickChapterContent);
			myEctypeGuiBtn.onClick.AddListener(OnClickEctype);
			myTutorialGuiBtn.onClick.AddListener(OnClickTutorial);
			myInstructionsBtn.onClick.AddListener(OnClickInstructions);
			SetUpEctypeList();
			SetResourceInfo();
		}

		public override void Open()
		{
			base.Open();
			GuiManager.Instance.Open(PlayAudioGui.GuiName);
			Player player = Global.MainMeManager.MainPlayer;
			GameObjectD.MySetActive(myNewChapterGo, player.HasNewChapter);
			GameObjectD.MySetActive(myNewTutorialGo, (player.GetSignTutorial().Count >0));
		}

		/// <summary>
		/// Filled only from Init, so later Open calls do not refresh these texts. Remaining
		/// attempts are ClientSeting.EctypeLimit minus the player's used MyEctypeLimit; for
		/// example, a limit of 3 with 1 used shows 2.
		/// </summary>
		void SetResourceInfo()
		{
			Player player = Global.MainMeManager.MainPlayer;
			myMoneyText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.MONEY_CLASS_ID));
			myOilText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.OIL_CLASS_ID));
			myBombText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.BOMB_CLASS_ID));
			myIronText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.IRON_CLASS_ID));
			myAluminumText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.ALUMINUM_CLASS_ID));

			//挑战次数
			myRemainLimit.text = string.Format("{0}", (Singleton<DataManager>.getInstance().ClientSeting.EctypeLimit - (player.MyEctypeLimit) ));
		}

		/// <summary>
		/// Adds one row per entry returned by GetAllEctype. Rows are appended and never reused, so
		/// the list grows if this runs again without Cleanup.
		/// </summary>
		public void SetUpEctypeList()
		{
			var template = RoomD.Instance.GetAllEctype();
			
			foreach (var chapterTemplate in template)
			{
				GameObject item = MonoBehaviour.Instantiate(templateItem);
				item.transform.SetParent(myItemParent.transform);
				GameObjectD.MySetActive(item, true);
				// SetParent keeps the world transform by default, so the scale is reset to one
				// after reparenting.
				GameObjectD.MySetLocalScale(item.transform, Vector3.one);
				EctypeItem ceitem = item.GetComponent<EctypeItem>();
				// A clone without an EctypeItem component stays in the list unfilled.
				if(ceitem)
				{
					ceitem.SetItem(chapterTemplate);
				}
			}
		}

		public override void Close()
		{
			base.Close();
		}

		public override void Cleanup()
		{
			base.Cleanup();
			// Removes the rows that SetUpEctypeList added.
			ClearChild(myItemParent.transform);
		}

		void OnClickReturn()
		{
			Close();
			GuiManager.Instance.Open(MainGui.GuiName);
		}

		void OnClickChapterContent()
		{
			Close();
			// The opened GUI is made active and then cast to ChapterContent so that it can be
			// filled.
			BaseGui gui = GuiManager.Instance.Open(ChapterContent.GuiName);
			GameObjectD.MySetActive(gui.gameObject, true);

			(gui as ChapterContent).SetChapterContent();

			// Records that the combat UI was entered from the chapter tab.
			Global.MainMeManager.MainPlayer.combatUIType = CombatUIType.CHAPTER;
		}

		void OnClickEctype()
		{
		}

		void OnClickTutorial()
		{
			Close();
			GuiManager.Instance.Open(TutorialGui.GuiName);
			Global.MainMeManager.MainPlayer.combatUIType = CombatUIType.TUTORIAL;
		}

        /// <summary>
        /// 玩法说明
        /// </summary>
        void OnClickInstructions()
        {
            // This screen is not closed, so the instructions open on top of it with the "stage2"
            // key.
            MyInstructions gui = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;

            gui.SetMyInstructions("stage2");
        }

		void ClearChild(Transform parent)
		{
			// Destroy is deferred until the end of the frame, so destroying children inside this
			// loop does not disturb the iteration.
			foreach (Transform child in parent)
			{
				MonoBehaviour.Destroy(child.gameObject);
			}
		}
	}
}
