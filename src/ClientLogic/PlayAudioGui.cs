using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
	/// <summary>
	/// Holds the GUI name PlayAudioBattle and adds nothing to BaseGui.
	/// </summary>
	public class PlayAudioGui : BaseGui
	{
        public static readonly string GuiName = "PlayAudioBattle";

        public PlayAudioGui()
        {
        }
    }
}
