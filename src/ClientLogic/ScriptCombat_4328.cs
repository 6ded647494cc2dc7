/*
 * At my round 1 it shows a story and summons three copies of 15613 with first argument 0. At my
 * round 3 it summons 10395 and 10396 with first argument 1. Destroying either one sets its flag,
 * which ScriptCombat_4357 Event_3 reads.
 */
namespace ClientLogic
{
	public class ScriptCombat_4328 : CombatEventListener
	{
		public ScriptCombat_4328()
		{
		}

		public bool Event_1()
		{
			if(MyRoundNum == 1)
			{
				ShowStory(432801);            
				// The three summons share id 15613 and differ only in their cell.
				Summon(0, 4, 11, 15613, 270);
				Summon(0, 3, 12, 15613, 270);
				Summon(0, 5, 12, 15613, 270);
				return true;
			}
			return false;
		}

		public bool Event_2()
		{
			if(MyRoundNum == 3)
			{
				ShowStory(432802);
				Summon(1, 3, 1, 10395, 120);
				Summon(1, 4, 1, 10396, 120);
				return true;
			}
			return false;
		}

		public bool Event_3()
		{
			if(UnitDestory(10395))
			{
				ShowStory(432803);
				AddFlag(10395);
				return true;
			}
			return false;
		}

		public bool Event_4()
		{
			if(UnitDestory(10396))
			{
				ShowStory(432804);
				AddFlag(10396);
				return true;
			}
			return false;
		}
	}
}
