namespace ClientLogic
{
	/// <summary>
	/// 响箭第一次战斗
	/// </summary>
	public class ScriptCombat_4341 : CombatEventListener
	{
		public ScriptCombat_4341()
		{
		}

		/// <summary>
		/// 1回合开始剧情
		/// </summary>
		/// <returns></returns>
		public bool Event_1()
		{
			if(MyRoundNum == 1)
			{
				ShowStory(434101);
				return true;
			}
			return false;
		}
	}
}
