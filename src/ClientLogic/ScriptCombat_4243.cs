/*
 * An opening story plus two large waves keyed to EnemyRoundNum: eleven summons on round 2 and ten
 * on round 4. All of them use first argument 1 and no flag checks, so each wave's size is fixed.
 */
namespace ClientLogic
{
	public class ScriptCombat_4243 : CombatEventListener
	{
		public bool Event_1()
		{
			if (MyRoundNum != 1)
			{
				return false;
			}
			ShowStory(424301);
			return true;
		}

		public bool Event_2()
		{
			bool result;
			if (EnemyRoundNum == 2)
			{
				ShowStory(424302);
				// Three groups: four at second argument 7 and four at 5, all with last argument 0,
				// then three at 14 with last argument 30.
				Summon(1, 7, 11, 10261, 0);
				Summon(1, 7, 12, 10262, 0);
				Summon(1, 7, 13, 10268, 0);
				Summon(1, 7, 14, 10269, 0);
				Summon(1, 5, 11, 21200, 0);
				Summon(1, 5, 12, 21201, 0);
				Summon(1, 5, 13, 21202, 0);
				Summon(1, 5, 14, 21203, 0);
				Summon(1, 14, 12, 21204, 30);
				Summon(1, 14, 13, 21205, 30);
				Summon(1, 14, 14, 21206, 30);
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
			if (EnemyRoundNum == 4)
			{
				ShowStory(424303);
				Summon(1, 3, 6, 10375, 300);
				Summon(1, 2, 7, 10376, 300);
				Summon(1, 1, 7, 10377, 300);
				Summon(1, 0, 8, 10378, 300);
				Summon(1, 3, 9, 21207, 300);
				Summon(1, 2, 10, 21208, 300);
				Summon(1, 1, 10, 21209, 300);
				Summon(1, 0, 11, 21210, 300);
				Summon(1, 2, 12, 21211, 300);
				Summon(1, 1, 12, 21212, 300);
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
