/*
 * When MyRoundNum is 1, summons four side-0 units, with no story and no flag guard. Event_2 shows
 * a story and calls Retreat(1, -1) once MyRoundNum is at least 5 and MyUnitNum is at most 2. Eight
 * destroy handlers each show a story and record the flag for their id, including 13623 and 13624,
 * which ScriptCombat_6157 tests.
 */
namespace ClientLogic
{
	public class ScriptCombat_6227 : CombatEventListener
	{
		//恶人自有天收
		//哀乐过阕倚营门
		//面沉似水腥血膻
		//娇媚不胜罗绮
		//来者莫拒去者莫追
		//唯我独尊
		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				Summon(0, 3, 9, 11436, 0);
				Summon(0, 3, 10, 11010, 0);
				Summon(0, 3, 11, 11398, 0);
				Summon(0, 3, 12, 13107, 0);
				return true;
			}
			return false;
		}
		//为时过晚
		//撤退下路
		public bool Event_2()
		{
			// For example, round 5 with 2 units fires; round 6 with 3 units and round 4 with 1
			// unit do not. Unlike the exact round checks elsewhere, this condition can hold on
			// several rounds.
			if (MyRoundNum >= 5 && MyUnitNum <= 2)
			{
				ShowStory(622702);
				Retreat(1, -1);
				return true;
			}
			return false;
		}
		//异瞳四肢后裔
		public bool Event_4()
		{
			if (UnitDestory(13704))
			{
				ShowStory(622704);
				AddFlag(13704);
				return true;
			}
			return false;
		}
		//异瞳头骨后裔
		public bool Event_5()
		{
			if (UnitDestory(13705))
			{
				ShowStory(622705);
				AddFlag(13705);
				return true;
			}
			return false;
		}
		//绊马索
		public bool Event_6()
		{
			if (UnitDestory(13623))
			{
				ShowStory(622706);
				AddFlag(13623);
				return true;
			}
			return false;
		}
		//人材
		public bool Event_7()
		{
			if (UnitDestory(13624))
			{
				ShowStory(622707);
				AddFlag(13624);
				return true;
			}
			return false;
		}
		//恶人自有天收
		public bool Event_11()
		{
			if (UnitDestory(11436))
			{
				ShowStory(622711);
				AddFlag(11436);
				return true;
			}
			return false;
		}
		//哀乐过阕倚营门
		public bool Event_12()
		{
			if (UnitDestory(11010))
			{
				ShowStory(622712);
				AddFlag(11010);
				return true;
			}
			return false;
		}
		//面沉似水腥血膻
		public bool Event_13()
		{
			if (UnitDestory(11398))
			{
				ShowStory(622713);
				AddFlag(11398);
				return true;
			}
			return false;
		}
		//娇媚不胜罗绮
		public bool Event_14()
		{
			if (UnitDestory(13107))
			{
				ShowStory(622714);
				AddFlag(13107);
				return true;
			}
			return false;
		}
	}
}
