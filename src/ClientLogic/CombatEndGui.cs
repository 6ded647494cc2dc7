/*
 * Shows the result panel at the end of a combat. SetGameInfo draws one random bonus per reward
 * box, puts each into the main player's baggage, opens a spoils window listing them, and labels
 * the panel as a win or loss. The end button, wired in Init and unwired in Cleanup, leaves combat
 * to a destination chosen by the player's room type and then saves all data.
 */
using System.Collections.Generic;
using ClientLogic;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class CombatEndGui : BaseGui
    {
        public static readonly string GuiName = "CombatEndGui";
        public Text EndInfoText;
        public Button EndButton;

        public override void Init()
        {
            base.Init();
            // Cleanup removes this with RemoveAllListeners, so Init and Cleanup are expected to
            // alternate.
            EndButton.onClick.AddListener(BackMainScene);
        }

        public override void Cleanup()
        {
            base.Cleanup();
            EndButton.onClick.RemoveAllListeners();
        }

        public void SetGameInfo(GameEndEventArgs e)
        {
            List<BonusD.BonusData> list = new List<BonusD.BonusData>();
            // Each box draws on its own from the same stage bonus string: BoxNum 3 gives three
            // draws and three baggage additions, while zero or less skips both this loop and the
            // spoils window.
            for (int i = 0; i < e.BoxNum; i++)
            {
                string bonusString = BattleStageD.Instance.GetBattleStageTemplate(e.MapId).Bonus;
                BonusD.BonusData bonusData = BonusD.Instance.RandomBonus(bonusString, true);
                list.Add(bonusData);
                Global.MainMeManager.MainPlayer.BonusToBaggage(bonusData, ItemGainSource.INSTANCE);
            }

            if (e.BoxNum > 0)
            {
                VictorySpoilsGui victorySpoilsGui = (VictorySpoilsGui)GuiManager.Instance.Open(VictorySpoilsGui.GuiName);
                // Unity's bool conversion skips InitData when Open returns null or a destroyed
                // window.
                if (victorySpoilsGui)
                {
                    victorySpoilsGui.InitData(list);
                }
            }

            EndInfoText.text = e.IsWin ? "胜利！" : "失败";
        }

        public void BackMainScene()
        {
            Player mainPlayer = Global.MainMeManager.MainPlayer;
            RoomType roomType = mainPlayer.MyRoomType;
            // Battle, Ectype and Tutorial all reset the room type to Chapter; any other type only
            // returns home and keeps its room type.
            if (RoomType.Battle == roomType)
            {
                mainPlayer.MyRoomType = RoomType.Chapter;
                if (mainPlayer.CurrentChapterCompleted())
                {
                    //显示章节结算界面
                    SceneService.Instance.ShowHomeScene();
                    BaseGui baseGui = GuiManager.Instance.Open(ChapterContent.GuiName);
                    GameObjectD.MySetActive(baseGui.gameObject, true);
                    (baseGui as ChapterContent).SetChapterContent();
                    GuiManager.Instance.Open(ChapterFinish.GuiName);
                    GameObjectD.MySetActive(baseGui.gameObject, true);
                }
                else
                {
                    SceneService.Instance.ShowChapterScene();
                }
            }
            else if (RoomType.Ectype == roomType)
            {
                mainPlayer.MyRoomType = RoomType.Chapter;
                SceneService.Instance.ShowHomeScene();
                GuiManager.Instance.Open(EctypeGui.GuiName);
            }
            else if (RoomType.Tutorial == roomType)
            {
                mainPlayer.MyRoomType = RoomType.Chapter;
                SceneService.Instance.ShowHomeScene();
                GuiManager.Instance.Open(TutorialGui.GuiName);
            }
            else
            {
                SceneService.Instance.ShowHomeScene();
            }
            
            // This runs after every branch, so the room type change above is saved too.
            MyGameSaveD.Instance.SaveAllData();
        }
    }
}
