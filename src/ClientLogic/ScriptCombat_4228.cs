/*
 * Four waves alternate between the two counters. MyRoundNum 1 and 4 summon with first argument 0,
 * while EnemyRoundNum 3 and 4 summon with first argument 1. The round-1 wave is the largest,
 * seventeen summons drawn from 10722, 15420, 15607, 15306 and 15611. No flags are read or set.
 */
namespace ClientLogic
{
	public class ScriptCombat_4228 : CombatEventListener
	{
		public bool Event_1()
		{
			bool result;
			if (MyRoundNum == 1)
			{
				ShowStory(422801);
				Summon(0, 16, 6, 10722, 150);
				Summon(0, 8, 1, 15420, 120);
				Summon(0, 6, 2, 15420, 120);
				Summon(0, 7, 3, 15420, 120);
				Summon(0, 13, 9, 15420, 150);
				Summon(0, 11, 1, 15607, 150);
				Summon(0, 12, 1, 15607, 150);
				Summon(0, 13, 2, 15607, 150);
				Summon(0, 14, 2, 15607, 150);
				Summon(0, 15, 3, 15607, 150);
				Summon(0, 16, 3, 15607, 150);
				Summon(0, 14, 12, 15607, 150);
				Summon(0, 16, 11, 15607, 150);
				Summon(0, 16, 13, 15607, 150);
				Summon(0, 17, 1, 15306, 150);
				Summon(0, 17, 2, 15611, 150);
				Summon(0, 16, 9, 15611, 150);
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
			if (EnemyRoundNum == 3)
			{
				ShowStory(422802);
				Summon(1, 7, 1, 15605, 240);
				Summon(1, 8, 2, 15605, 240);
				Summon(1, 9, 1, 15605, 240);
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
			if (MyRoundNum == 4)
			{
				ShowStory(422803);
				Summon(0, 16, 1, 15708, 120);
				Summon(0, 17, 2, 15708, 120);
				Summon(0, 18, 7, 15708, 120);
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
			// Event_3 and Event_4 both test round 4 but of different counters, so each is checked
			// independently of the other.
			if (EnemyRoundNum == 4)
			{
				ShowStory(422804);
				Summon(1, 9, 13, 15609, 300);
				Summon(1, 8, 14, 15609, 300);
				Summon(1, 7, 14, 15609, 300);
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
