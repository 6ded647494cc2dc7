/*
 * Scripts one battle as a set of event checks. Event_1 fills the field on round one. Event_2 ends
 * the fight with a retreat late in the battle when few units remain. The other events each react
 * to one unit id being destroyed by showing a story and recording that id with AddFlag. ExitFlag
 * tests these flags before a summon, so a flagged id is left out of the opening here and out of
 * the later scripts in this document that guard the same ids. Event_10 builds on this: the death
 * of 15518 brings in up to four more units, each skipped if already flagged.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
	public class ScriptCombat_6242 : CombatEventListener
	{
		/// <summary>
		/// Runs its setup only when MyRoundNum is exactly 1 and then returns true; on any other
		/// round it does nothing and returns false. The eight guarded summons use ids that the
		/// death handlers below flag, so each appears only while its id is unflagged.
		/// </summary>
		public bool Event_1()
		{
			//当前回合数判断
			if(MyRoundNum == 1)
			{
                ShowStory(624201);
                if (!ExitFlag(10755)) 
                    Summon(0, 11, 5, 10755, 300);
                if (!ExitFlag(10421)) 
                    Summon(0, 10, 6, 10421, 300);
                if (!ExitFlag(13864)) 
                    Summon(0, 9, 6, 13864, 300);
                if (!ExitFlag(22587))
                    Summon(0, 8, 7, 22587, 300);
                if (!ExitFlag(22588))
                    Summon(0, 7, 7, 22588, 300);
                if (!ExitFlag(22592))
                    Summon(0, 6, 8, 22592, 300);
                if(!ExitFlag(15516))
                    Summon(1, 4, 1, 15516, 150);
                if (!ExitFlag(15517))
                    Summon(1, 6, 1, 15517, 150);
                // These five summons share id 15436 at different cells and have no flag guard, so
                // all five appear every time this setup runs; no handler here watches 15436.
                Summon(0, 1, 6, 15436, 180);
                Summon(0, 3, 6, 15436, 180);
                Summon(0, 5, 5, 15436, 180);
                Summon(0, 7, 5, 15436, 180);
                Summon(0, 11, 4, 15436, 180);
                // 15518 is placed without a guard; its destruction is what Event_10 waits for.
                Summon(0, 2, 6, 15518, 180);
                return true;
			}
			return false;
		}

        /// <summary>
        /// Both tests must pass: round 5 with 2 units triggers the retreat, while round 4 with 1
        /// unit or round 6 with 3 units does not.
        /// </summary>
        public bool Event_2()
        {
            //当前回合数判断
            if (MyRoundNum >= 5 && MyUnitNum <= 2)
            {
                ShowStory(624202);
                Retreat(1, -1);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Event_6 to Event_9 and Event_11 to Event_16 share one pattern: when UnitDestory reports
        /// the id, show a story, then AddFlag that same id so later ExitFlag guards skip it; if the
        /// flagged id differed from the watched one, the unit would still be summoned next time.
        /// </summary>
        public bool Event_6()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10742))
            {
                ShowStory(622606);
                AddFlag(10742);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10743))
            {
                ShowStory(622607);
                AddFlag(10743);
                return true;
            }
            return false;
        }
        public bool Event_8()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10744))
            {
                ShowStory(622608);
                AddFlag(10744);
                return true;
            }
            return false;
        }
        public bool Event_9()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10745))
            {
                ShowStory(622609);
                AddFlag(10745);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fires on the destruction of 15518 and flags it, then summons 10742 to 10745; each is
        /// skipped if its own flag, set by Event_6 to Event_9, already exists.
        /// </summary>
        public bool Event_10()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(15518))
            {
                ShowStory(624210);
                AddFlag(15518);
                if (!ExitFlag(10742))
                    Summon(1, 17, 1, 10742, 120);
                if (!ExitFlag(10743))
                    Summon(1, 18, 1, 10743, 120);
                if (!ExitFlag(10744))
                    Summon(1, 17, 2, 10744, 120);
                if (!ExitFlag(10745))
                    Summon(1, 18, 2, 10745, 120);
                return true;
            }
            return false;
        }

        public bool Event_11()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10755))
            {
                ShowStory(622611);
                AddFlag(10755);
                return true;
            }
            return false;
        }
        public bool Event_12()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10421))
            {
                ShowStory(622612);
                AddFlag(10421);
                return true;
            }
            return false;
        }
        public bool Event_13()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13864))
            {
                ShowStory(622613);
                AddFlag(13864);
                return true;
            }
            return false;
        }
        public bool Event_14()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(22587))
            {
                ShowStory(622614);
                AddFlag(22587);
                return true;
            }
            return false;
        }
        public bool Event_15()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(22588))
            {
                ShowStory(622615);
                AddFlag(22588);
                return true;
            }
            return false;
        }
        public bool Event_16()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(22592))
            {
                ShowStory(622616);
                AddFlag(22592);
                return true;
            }
            return false;
        }
    } 
}
