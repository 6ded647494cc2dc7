/*
 * Wires clicks on either of two background buttons to CombatGui.HideUnitInfo.
 */
using UnityEngine;
namespace ClientLogic
{
    public class StageControllGui : MonoBehaviour
    {
        public UnityEngine.UI.Button BgButton;
        public UnityEngine.UI.Button Bg2Button;

        // Use this for initialization
        void Start()
        {
            // Both button fields must be assigned before Start runs, or adding the listener throws
            // a NullReferenceException.
            BgButton.onClick.AddListener(new UnityEngine.Events.UnityAction(ClosePanel));
            Bg2Button.onClick.AddListener(new UnityEngine.Events.UnityAction(ClosePanel));
        }

        private void ClosePanel()
        {
            CombatGui.HideUnitInfo();
        }
    }
}
