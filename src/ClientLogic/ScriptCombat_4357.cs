/*
 * Builds its roster from flags set in earlier battles. At my rounds 1 and 4 it summons groups with
 * first argument 1, skipping each id whose flag was set by a destruction in ScriptCombat_4326,
 * ScriptCombat_4327 or ScriptCombat_4344. At my rounds 3 and 5 it summons with first argument 0
 * only the ids flagged in ScriptCombat_4325 or ScriptCombat_4328. At my round 5, both Event_3 and
 * Event_5 match.
 */
namespace ClientLogic
{
	public class ScriptCombat_4357 : CombatEventListener
	{
		public ScriptCombat_4357()
		{
		}

		/// <summary>
		/// 第一回合开场剧情并召唤
		/// </summary>
		/// <returns></returns>
		public bool Event_1()
		{
			if(MyRoundNum == 1)
			{
				ShowStory(435701);
				// 10731, 10732, 10720 and 10237 are summoned every time; the rest depend on their
				// flags.
				Summon(1, 16, 1, 10731, 300);
				Summon(1, 15, 1, 10732, 300);
				Summon(1, 14, 2, 10720, 300);
				// Each skip leaves its cell empty; no other unit takes its place.
				if(!ExitFlag(10721))
				{ 
					Summon(1, 13, 2, 10721, 300);
				}
				if(!ExitFlag(10723))
				{ 
					Summon(1, 12, 3, 10723, 300);
				}
				if(!ExitFlag(10724))
				{ 
					Summon(1, 11, 3, 10724, 300);
				}
				if(!ExitFlag(10725))
				{ 
					Summon(1, 10, 4, 10725, 300);
				}
				if(!ExitFlag(10726))
				{ 
					Summon(1, 9, 4, 10726, 300);
				}
				if(!ExitFlag(10180))
				{ 
					Summon(1, 4, 5, 10180, 300);
				}
				if(!ExitFlag(10181))
				{ 
					Summon(1, 3, 5, 10181, 300);
				}
				if(!ExitFlag(10182))
				{ 
					Summon(1, 2, 6, 10182, 300);
				}
				Summon(1, 1, 8, 10237, 300);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// 第3回合开始召唤响箭
		/// </summary>
		/// <returns></returns>
		public bool Event_2()
		{
			if(MyRoundNum == 3)
			{
				// If none of the four flags is set, the event returns false and story 435702 is
				// not shown. For example, with only 10771 flagged, the story plays and one unit is
				// summoned at (11,12).
				if(ExitFlag(10770) || ExitFlag(10771) || ExitFlag(10772) || ExitFlag(10773))
				{
					ShowStory(435702);
					if(ExitFlag(10770))
					{ 
						Summon(0, 10, 12, 10770, 60);
					}
					if(ExitFlag(10771))
					{
						Summon(0, 11, 12, 10771, 60);
					}
					if(ExitFlag(10772))
					{
						Summon(0, 12, 13, 10772, 60);
					}
					if(ExitFlag(10773))
					{
						Summon(0, 13, 13, 10773, 60);
					}
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// 第5回合开始召唤响箭
		/// </summary>
		/// <returns></returns>
		public bool Event_3()
		{
			if(MyRoundNum == 5)
			{
				// The same rule applies to 10392, flagged by ScriptCombat_4325 Event_34, and to
				// 10395 and 10396, flagged by ScriptCombat_4328 Event_3 and Event_4.
				if(ExitFlag(10392) || ExitFlag(10395) || ExitFlag(10396))
				{ 
					ShowStory(435703);
					if(ExitFlag(10392))
					{ 
						Summon(0, 16, 9, 10392, 60);
					}
					if(ExitFlag(10395))
					{ 
						Summon(0, 17, 9, 10395, 60);
					}
					if(ExitFlag(10396))
					{ 
						Summon(0, 18, 10, 10396, 60);
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 第4回合开始吊桥3
		/// </summary>
		/// <returns></returns>
		public bool Event_4()
		{
			if(MyRoundNum == 4)
			{
				ShowStory(435704);
				// 10784 to 10787 always come in; 10780 to 10783 come in only if ScriptCombat_4326
				// did not flag them.
				Summon(1, 8, 1, 10784, 300);
				Summon(1, 7, 1, 10785, 300);
				Summon(1, 6, 2, 10786, 300);
				Summon(1, 5, 2, 10787, 300);
				if(!ExitFlag(10780))
				{
					Summon(1, 4, 3, 10780, 300);
				}
				if(!ExitFlag(10781))
				{ 
					Summon(1, 3, 3, 10781, 300);
				}
				if(!ExitFlag(10782))
				{ 
					Summon(1, 2, 4, 10782, 300);
				}
				if(!ExitFlag(10783))
				{ 
					Summon(1, 1, 4, 10783, 300);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// 第5回合开始吊桥2
		/// </summary>
		/// <returns></returns>
		public bool Event_5()
		{
			if(MyRoundNum == 5)
			{
				ShowStory(435705);
				// This shares my round 5 with Event_3 but has no flag condition.
				Summon(1, 5, 0, 10441, 300);
				Summon(1, 4, 1, 10350, 300);
				Summon(1, 3, 1, 10351, 300);
				Summon(1, 2, 2, 10352, 300);
				Summon(1, 1, 2, 10353, 300);
				return true;
			}
			return false;
		}
	}
}
