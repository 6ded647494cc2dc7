/*
 * The tutorial selection screen. Init wires the buttons, creates one TutorialItem row per tutorial
 * room from RoomD and fills the resource counters. Open shows the audio panel, the tutorial guides
 * and the "new" markers, and Cleanup destroys the rows. The navigation buttons close this panel,
 * open the chapter, instance or main screen, and record the player's combatUIType.
 */
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic {
    public class TutorialGui : BaseGui {
        public static readonly string GuiName = "TutorialGui";

        public Button myReturnBtn;
        public GameObject templateItem;
        public GameObject myItemParent;

        public Button myChapterContentBtn;
        public Button myEctypeGuitBtn;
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

        public override void Init() {
            base.Init();

            myReturnBtn.onClick.AddListener(OnClickReturn);
            myChapterContentBtn.onClick.AddListener(OnClickChapterContent);
            myEctypeGuitBtn.onClick.AddListener(OnClickEctype);
            myTutorialGuiBtn.onClick.AddListener(OnClickTutorial);
            myInstructionsBtn.onClick.AddListener(OnClickInstructions);

            // The row list is built here and removed only in Cleanup, so rows persist across Close
            // and Open.
            SetUpTutorialList();
            SetResourceInfo();
        }

        void SetResourceInfo() {
            Player player = Global.MainMeManager.MainPlayer;
            myMoneyText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)PropertyID.Money));
            myOilText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)PropertyID.Oil));
            myBombText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)PropertyID.Ammo));
            myIronText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)PropertyID.Steel));
            myAluminumText.text = string.Format("{0}", player.GetPropertyAmountDesc((int)PropertyID.Bauxite));
            // Shows tutorials left today as TutorialLimit minus MyTutorialLimit; for example, a
            // limit of 5 with 2 used shows 3. The daily reset of MyTutorialLimit to 0 happens only
            // in TutorialItem when a room is entered.
            myRemainLimit.text = string.Format("{0}", Singleton<DataManager>.getInstance().ClientSeting.TutorialLimit - player.MyTutorialLimit);

        }

        void SetUpTutorialList() {
            int i = 0;
            // i counts the created rows so that only the first one gets a GuideClick.
            foreach (Common.RoomTemplate room in RoomD.Instance.GetAllTutorial()) {
                GameObject obj = GameObject.Instantiate(templateItem) as GameObject;
                obj.transform.SetParent(myItemParent.transform);
                obj.MySetActive(true);
                obj.transform.MySetLocalScale(Vector3.one);
                TutorialItem item = obj.GetComponent<TutorialItem>();
                // A row without a TutorialItem component is still added, but left unfilled.
                if (item) {
                    item.SetItem(room);
                }
                if (i == 0) {
                    // Attaches the guide's click target to the first tutorial row only.
                    obj.AddComponent<GuideClick>();
                }
                i++;
            }
        }


        public override void Open() {
            base.Open();
            GuiManager.Instance.Open(PlayAudioGui.GuiName);
            Guide.ShowGuide("OperateGuide03");
            Player player = Global.MainMeManager.MainPlayer;
            // EquipGuide01 is shown only once the OperateGuide02 guide group is completed; its
            // callback does nothing.
            if (player.isCompletedGroupGuide("OperateGuide02")) {
                Guide.ShowGuide("EquipGuide01", () => {
                });
            }
            myNewChapterGo.MySetActive(player.HasNewChapter);
            // Uses the same player sign list that TutorialItem checks its bonus icons against.
            myNewTutorialGo.MySetActive(player.GetSignTutorial().Count > 0);

        }

        public override void Close() {
            base.Close();

        }

        public override void Cleanup() {
            base.Cleanup();

            ClearChild(myItemParent.transform);
        }

        void OnClickReturn() {
            Close();
            // Returning opens the main screen and, after OperateGuide02 is completed, shows
            // EquipGuide02 there.
            GuiManager.Instance.Open(MainGui.GuiName);

            Player player = Global.MainMeManager.MainPlayer;
            if (player.isCompletedGroupGuide("OperateGuide02")) {
                Guide.ShowGuide("EquipGuide02");
            }
        }

        void OnClickChapterContent() {
            Close();
            ChapterContent chapter = GuiManager.Instance.Open(ChapterContent.GuiName) as ChapterContent;
            chapter.gameObject.MySetActive(true);
            chapter.SetChapterContent();
            // Tags the player's combat UI as chapter mode after opening the chapter screen, as
            // OnClickEctype does for instance mode.
            Global.MainMeManager.MainPlayer.combatUIType = CombatUIType.CHAPTER;
        }

        void OnClickEctype() {
            Close();
            GuiManager.Instance.Open(EctypeGui.GuiName);
            Global.MainMeManager.MainPlayer.combatUIType = CombatUIType.INSTANCE;
        }

        void OnClickTutorial() {

        }

        void OnClickInstructions() {
            MyInstructions instructions = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            // Opens the instructions panel on the "stage1" entry.
            instructions.SetMyInstructions("stage1");
        }

        void ClearChild(Transform parent) {
            // Destroy takes effect at the end of the frame, so destroying children while iterating
            // over the transform does not disturb the loop.
            foreach (Transform child in parent) {
                GameObject.Destroy(child.gameObject);
            }
        }
    }
}
