/*
 * A notice panel whose confirm button closes it. The button is wired in Init.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class LoginCADPA : BaseGui
    {
        public static readonly string GuiName = "LoginCADPA";
        public Button ConfirmButton;

        public override void Init()
        {
            base.Init();

            ConfirmButton.onClick.AddListener(this.OnBtnClicked);
        }

        void OnBtnClicked()
        {
            Close();
        }
	}
}
