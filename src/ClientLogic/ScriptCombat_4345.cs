/*
 * Acts only at my round 1: it shows a story, then summons the same id 15613 five times with first
 * argument 0 and last argument 30, each in a different cell.
 */
namespace ClientLogic
{
	/// <summary>
	/// 响箭当年大战补充战
	/// </summary>
	public class ScriptCombat_4345 : CombatEventListener
	{
		public ScriptCombat_4345()
		{
		}

		/// <summary>
		/// 1回合开始剧情后召唤魔女士兵
		/// </summary>
		/// <returns></returns>
		public bool Event_1()
		{
			if(MyRoundNum == 1)
			{
				ShowStory(434501);
				Summon(0, 4, 12, 15613, 30);
				Summon(0, 6, 12, 15613, 30);
				Summon(0, 3, 13, 15613, 30);
				Summon(0, 5, 13, 15613, 30);
				Summon(0, 7, 13, 15613, 30);
				return true;
			}
			return false;
		}
	}
}
