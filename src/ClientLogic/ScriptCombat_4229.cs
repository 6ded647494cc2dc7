/*
 * On MyRoundNum 3 four units are summoned at second argument 0, and Events 3 to 6 flag each of
 * those four numbers when UnitDestory reports it. ScriptCombat_4230 and ScriptCombat_4257 check
 * these numbers with ExitFlag before summoning them. Event_8 shows a story and retreats on
 * EnemyRoundNum 5.
 */
namespace ClientLogic
{
	public class ScriptCombat_4229 : CombatEventListener
	{
		public bool Event_2()
		{
			if (MyRoundNum != 3)
			{
				return false;
			}
			ShowStory(422901);
			Summon(1, 0, 9, 10702, 0);
			Summon(1, 0, 10, 10703, 0);
			Summon(1, 0, 11, 10711, 0);
			Summon(1, 0, 12, 10712, 0);
			return true;
		}

		public bool Event_3()
		{
			if (!UnitDestory(10702))
			{
				return false;
			}
			AddFlag(10702);
			return true;
		}

		public bool Event_4()
		{
			if (!UnitDestory(10703))
			{
				return false;
			}
			AddFlag(10703);
			return true;
		}

		public bool Event_5()
		{
			if (!UnitDestory(10711))
			{
				return false;
			}
			AddFlag(10711);
			return true;
		}

		public bool Event_6()
		{
			if (!UnitDestory(10712))
			{
				return false;
			}
			AddFlag(10712);
			return true;
		}

		public bool Event_8()
		{
			if (EnemyRoundNum != 5)
			{
				return false;
			}
			ShowStory(422902);
			Retreat(1, -1);
			return true;
		}
	}
}
