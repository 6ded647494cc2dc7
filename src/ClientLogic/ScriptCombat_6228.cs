/*
 * When MyRoundNum is 1, shows story 622801 and summons side-0 units 21374 to 21377 without flag
 * guards. Each of these four ids has a destroy handler that shows a story and records its flag; no
 * other script in this namespace tests those flags.
 */
namespace ClientLogic
{
	public class ScriptCombat_6228 : CombatEventListener
	{
		//极端不专业的演奏
		//大笑一声
		//大意是人马兽
		//吐出一口血
		public bool Event_1()
		{
			if (MyRoundNum == 1)
			{
				ShowStory(622801);
				Summon(0, 3, 5, 21374, 150);
				Summon(0, 4, 4, 21375, 150);
				Summon(0, 5, 2, 21376, 150);
				Summon(0, 6, 1, 21377, 150);
				return true;
			}
			return false;
		}
		//吉格战神
		public bool Event_4()
		{
			if (UnitDestory(21374))
			{
				ShowStory(622804);
				AddFlag(21374);
				return true;
			}
			return false;
		}
		//魔神
		public bool Event_5()
		{
			if (UnitDestory(21375))
			{
				ShowStory(622805);
				AddFlag(21375);
				return true;
			}
			return false;
		}
		//科利斯冠军
		public bool Event_6()
		{
			if (UnitDestory(21376))
			{
				ShowStory(622806);
				AddFlag(21376);
				return true;
			}
			return false;
		}
		//绊马索
		public bool Event_7()
		{
			if (UnitDestory(21377))
			{
				ShowStory(622807);
				AddFlag(21377);
				return true;
			}
			return false;
		}
	}
}
