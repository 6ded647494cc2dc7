/*
 * Changes hit rate on MyRoundNum 1 and again after each of three different unit numbers is
 * destroyed. Each of the destruction events shows its own story and then makes the same
 * AdjustHitRate call.
 */
namespace ClientLogic
{
	public class ScriptCombat_4159 : CombatEventListener
	{
		public bool Event_1()
		{
			bool result;
			if (MyRoundNum == 1)
			{
				ShowStory(415901);
				AdjustHitRate(0, -100, -1);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_2()
		{
			bool result;
			if (UnitDestory(15512))
			{
				ShowStory(415902);
				// Event_2 to Event_4 pass identical arguments, so if all three units are destroyed
				// the call is made three times, once per event.
				AdjustHitRate(1, -1000, 10200);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_3()
		{
			bool result;
			if (UnitDestory(10325))
			{
				ShowStory(415903);
				AdjustHitRate(1, -1000, 10200);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool Event_4()
		{
			bool result;
			if (UnitDestory(10326))
			{
				ShowStory(415904);
				AdjustHitRate(1, -1000, 10200);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
	}
}
