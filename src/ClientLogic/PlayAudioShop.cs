/*
 * Declares a BaseGui panel whose only member is its static GUI name.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    public class PlayAudioShop : BaseGui
    {
        public static readonly string GuiName = "PlayAudioShop";

    }
}
