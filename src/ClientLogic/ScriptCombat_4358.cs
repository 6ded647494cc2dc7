/*
 * Shows a story at my round 1. At my round 4 it shows a story, summons 15614 with first argument
 * 0, and calls AdjustHitRate(0, 400, 15614) for that same id.
 */
namespace ClientLogic
{
	public class ScriptCombat_4358 : CombatEventListener
	{
		public ScriptCombat_4358()
		{
		}

		/// <summary>
		/// 开场剧情
		/// </summary>
		/// <returns></returns>
		public bool Event_1()
		{
			if(MyRoundNum == 1)
			{
				ShowStory(435801);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 第4回合开始增加女武神
		/// </summary>
		/// <returns></returns>
		public bool Event_2()
		{
			if(MyRoundNum == 4)
			{
				ShowStory(435802);
				Summon(0, 9, 8, 15614, 0);
				AdjustHitRate(0, 400, 15614);
				return true;
			}
			return false;
		}
	}
}
