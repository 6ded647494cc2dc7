/*
 * Shows a short-lived round banner. ShowRoundChange opens the panel through GuiManager and then
 * fills its two texts. Open starts a coroutine that closes the panel after ShowPanelTimeSec
 * seconds. Nothing is shown while the main player's room type is PT.
 */
using UnityEngine;
using Common;
using UnityEngine.UI;
using System.Collections;

namespace ClientLogic
{
    public class RoundChangeGui : BaseGui
    {
        public static readonly string GuiName = "RoundChange";

        public Text RoundNumText;
        public Text RoundNameText;

        /// <summary>
        /// Seconds the banner stays up before the coroutine started in Open closes it. The default
        /// is half a second.
        /// </summary>
        public float ShowPanelTimeSec = 0.5f;

        public static void ShowRoundChange(int roundNum, int playerNum)
        {
            if (Global.MainMeManager.MainPlayer.MyRoomType == RoomType.PT) return;
            var gui = GuiManager.Instance.Open(RoundChangeGui.GuiName) as RoundChangeGui;
            gui.SetInfo(roundNum, playerNum);
        }

        public void SetInfo(int roundNum, int playerNum)
        {
            // Either text may be left unassigned; only the assigned ones are written.
            if(RoundNumText != null)
            { 
                RoundNumText.text = string.Format("第{0}回合", roundNum);
            }
            if(RoundNameText != null)
            {
                // A playerNum of 0 picks the player-phase label, and any other value picks the
                // enemy-phase label.
                RoundNameText.text = playerNum == 0 ? "玩家阶段" : "敌方阶段";
            }
        }

        public override void Open()
        {
            base.Open();
            StartCoroutine(ClosePanel());
        }

        IEnumerator ClosePanel()
        {
            yield return new WaitForSeconds(ShowPanelTimeSec);
            Close();
        }

    }
}
