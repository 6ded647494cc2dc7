/*
 * Init clones the template button once for each AiStrategyType that has a display string and names
 * each clone after its enum value. SetUpAiList must run after Init and before any click, because
 * it stores the role that OnAiClick changes. It also disables the button whose name matches the
 * role's current type.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// 改变舰船的AI索敌模式：每种模式一个按钮，当前模式的按钮不可点
    /// </summary>
    public class ChangeAiGui : BaseGui
    {
        public static readonly string GuiName = "ChangeAiGui";

        public Button myAiBtnTemplate;              //模式按钮模板，子物体 Text 显示模式名
        public Button myReturnBtn;

        private Role myRole;
        private readonly List<Button> myAiBtns = new List<Button>();

        public override void Init()
        {
            base.Init();
            myReturnBtn.onClick.AddListener(Close);
            myAiBtnTemplate.gameObject.SetActive(false);
            foreach (AiStrategyType type in Enum.GetValues(typeof(AiStrategyType)))
            {
                EnumStringTemplate template = EnumStringD.Instance.GetAiStrategyString(type);
                if (template == null)
                {
                    continue;
                }
                Button btn = Instantiate(myAiBtnTemplate, myAiBtnTemplate.transform.parent);
                btn.name = type.ToString();
                btn.transform.Find("Text").GetComponent<Text>().text = template.EnumName;
                // Each foreach iteration has its own type variable, so every lambda passes its own
                // button's value.
                btn.onClick.AddListener(() => OnAiClick(type));
                btn.gameObject.SetActive(true);
                myAiBtns.Add(btn);
            }
        }

        public void SetUpAiList(Role role)
        {
            myRole = role;
            foreach (Button btn in myAiBtns)
            {
                btn.interactable = btn.name != role.AiType.ToString();
            }
        }

        void OnAiClick(AiStrategyType type)
        {
            // The buttons are not refreshed here; the next SetUpAiList call updates them.
            myRole.AiType = type;
            Close();
        }
    }
}
