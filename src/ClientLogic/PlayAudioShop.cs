using UnityEngine;
using UnityEngine.UI;
using Common;
using Global;

namespace ClientLogic
{
    public class PlayAudioShop : BaseGui
    {
        public static readonly string GuiName = "PlayAudioShop";

    }
}
