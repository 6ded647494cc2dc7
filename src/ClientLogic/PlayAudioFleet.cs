using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
	/// <summary>
	/// Holds the GUI name PlayAudioFleet and adds no behaviour to BaseGui.
	/// </summary>
	public class PlayAudioFleet : BaseGui
	{
        public static readonly string GuiName = "PlayAudioFleet";

        public PlayAudioFleet()
        {
        }
    }
}
