/*
 * One combat script with two groups of handlers. The first ten fire on round counters: Event_1 on
 * MyRoundNum 1 summons six ids under leading argument 0, and Event_2 to Event_10 fire on
 * EnemyRoundNum 1 to 9 (handler number minus one), each summoning under leading argument 1 with
 * second argument 21 or 23. The rest each watch one id summoned by Event_4, 6, 7 or 8 through
 * UnitDestory and, once it reports destroyed, show a story and pass that same id to AddFlag. Each
 * handler returns true only when its condition holds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    public class ScriptCombat_7259 : CombatEventListener
    {
        #region 新编剧情

        //各种5+2进P1
        public bool Event_1()
        {
            if(MyRoundNum == 1)
            {
                // 15316 is summoned three times with different second and third arguments; the
                // other three ids are summoned once each.
                ShowStory(725901);
                Summon(0, 2, 11, 15522, 240);
                Summon(0, 1, 9, 15316, 240);
                Summon(0, 2, 12, 15316, 240);
                Summon(0, 3, 10, 15316, 240);
                Summon(0, 7, 9, 13802, 240);
                Summon(0, 7, 10, 13625, 240);
                return true;
            }
            return false;
        }

        //各种8+2进P2
        public bool Event_2()
        {
            // Both this and Event_1 test for 1, but on different counters.
            if(EnemyRoundNum == 1)
            {
                ShowStory(725902);
                // Eight summons, four with second argument 21 and four with 23, all with last
                // argument 120.
                Summon(1, 21, 1, 13322, 120);
                Summon(1, 21, 3, 13323, 120);
                Summon(1, 21, 5, 13324, 120);
                Summon(1, 21, 6, 13325, 120);
                Summon(1, 23, 0, 13326, 120);
                Summon(1, 23, 2, 13327, 120);
                Summon(1, 23, 4, 13328, 120);
                Summon(1, 23, 6, 13329, 120);
                return true;
            }
            return false;
        }

        //各种6+2进P3
        public bool Event_3()
        {
            if(EnemyRoundNum == 2)
            {
                ShowStory(725903);
                // Six summons: 21 takes even third arguments 2 to 6 and 23 takes odd 1 to 5.
                Summon(1, 21, 2, 10455, 120);
                Summon(1, 21, 4, 10456, 120);
                Summon(1, 21, 6, 10457, 120);
                Summon(1, 23, 1, 10458, 120);
                Summon(1, 23, 3, 10459, 120);
                Summon(1, 23, 5, 10460, 120);
                return true;
            }
            return false;
        }

        //各种8+2进P4
        public bool Event_4()
        {
            // Ids 13709 to 13716 summoned here are the ones Event_19 to Event_26 watch.
            if(EnemyRoundNum == 3)
            {
                ShowStory(725904);
                Summon(1, 21, 1, 13709, 120);
                Summon(1, 21, 3, 13710, 120);
                Summon(1, 21, 5, 13711, 120);
                Summon(1, 21, 7, 13712, 120);
                Summon(1, 23, 0,  13713, 120);
                Summon(1, 23, 2,  13714, 120);
                Summon(1, 23, 4,  13715, 120);
                Summon(1, 23, 6,  13716, 120);
                return true;
            }
            return false;
        }

        //各种6+2进P5
        public bool Event_5()
        {
            // Same 21-even, 23-odd layout as Event_3, with ids 10461 to 10466.
            if(EnemyRoundNum == 4)
            {
                ShowStory(725905);
                Summon(1, 21, 2, 10461, 120);
                Summon(1, 21, 4, 10462, 120);
                Summon(1, 21, 6, 10463, 120);
                Summon(1, 23, 1, 10464, 120);
                Summon(1, 23, 3, 10465, 120);
                Summon(1, 23, 5, 10466, 120);
                return true;
            }
            return false;
        }

        //各种8+2进P6
        public bool Event_6()
        {
            // Ids 13717 to 13724 summoned here are watched by Event_27 to Event_34.
            if(EnemyRoundNum == 5)
            {
                ShowStory(725904);
                Summon(1, 21, 1, 13717, 120);
                Summon(1, 21, 3, 13718, 120);
                Summon(1, 21, 5, 13719, 120);
                Summon(1, 21, 7, 13720, 120);
                Summon(1, 23, 0, 13721, 120);
                Summon(1, 23, 2, 13722, 120);
                Summon(1, 23, 4, 13723, 120);
                Summon(1, 23, 6, 13724, 120);
                return true;
            }
            return false;
        }

        //各种6+2进P7
        public bool Event_7()
        {
            // The first five of these ids, 10567 to 10571, are watched by Event_11 to Event_15.
            if (EnemyRoundNum == 6)
            {
                ShowStory(725907);
                Summon(1, 21, 2, 10567, 120);
                Summon(1, 21, 4, 10568, 120);
                Summon(1, 21, 6, 10569, 120);
                Summon(1, 23, 1, 10570, 120);
                Summon(1, 23, 3, 10571, 120);
                Summon(1, 23, 5, 10572, 120);
                return true;
            }
            return false;
        }

        //各种8+2进P8
        public bool Event_8()
        {
            // Ids 13725 to 13732 summoned here are watched by Event_35 to Event_42.
            if (EnemyRoundNum == 7)
            {
                ShowStory(725904);
                Summon(1, 21, 1, 13725, 120);
                Summon(1, 21, 3, 13726, 120);
                Summon(1, 21, 5, 13727, 120);
                Summon(1, 21, 7, 13728, 120);
                Summon(1, 23, 0, 13729, 120);
                Summon(1, 23, 2, 13730, 120);
                Summon(1, 23, 4, 13731, 120);
                Summon(1, 23, 6, 13732, 120);
                return true;
            }
            return false;
        }

        //各种10+2进P9
        public bool Event_9()
        {
            // Eight summons: second argument 21 with even third arguments 2 to 8, and 23 with odd
            // 1 to 7.
            if (EnemyRoundNum == 8)
            {
                ShowStory(725909);
                Summon(1, 21, 2, 11941, 120);
                Summon(1, 21, 4, 11942, 120);
                Summon(1, 21, 6, 11943, 120);
                Summon(1, 21, 8, 11944, 120);
                Summon(1, 23, 1, 11945, 120);
                Summon(1, 23, 3, 11946, 120);
                Summon(1, 23, 5, 11947, 120);
                Summon(1, 23, 7, 11948, 120);
                return true;
            }
            return false;
        }

        //各种12+2进px
        public bool Event_10()
        {
            // The largest batch: twelve summons, odd third arguments 1 to 11 at 21 and even 0 to
            // 10 at 23, on EnemyRoundNum 9.
            if (EnemyRoundNum == 9)
            {
                ShowStory(725910);
                Summon(1, 21, 1, 10903, 120);
                Summon(1, 21, 3, 10904, 120);
                Summon(1, 21, 5, 10905, 120);
                Summon(1, 21, 7, 10906, 120);
                Summon(1, 21, 9, 10907, 120);
                Summon(1, 21, 11, 10908, 120);
                Summon(1, 23, 0, 13741, 120);
                Summon(1, 23, 2, 13742, 120);
                Summon(1, 23, 4, 13743, 120);
                Summon(1, 23, 6, 13744, 120);
                Summon(1, 23, 8, 13745, 120);
                Summon(1, 23, 10, 13746, 120);
                return true;
            }
            return false;
        }

        #endregion

        #region 新编P6

            //缪斯铜镜死亡
        public bool Event_11()
        {
            // Handlers from here on share one shape: once UnitDestory reports the id, show a story
            // and call AddFlag with that same id. Story ids in this group are the unit id plus
            // 712236, e.g. 10567 gives 722803.
            if (UnitDestory(10567))
            {
                ShowStory(722803);
                // AddFlag receives the unit id itself, not the story id.
                AddFlag(10567);
                return true;
            }
            return false;
        }

        //缪斯猫死亡
        public bool Event_12()
        {
            // Same pattern for 10568: plus 712236 gives story 722804.
            if (UnitDestory(10568))
            {
                ShowStory(722804);
                AddFlag(10568);
                return true;
            }
            return false;
        }

        //缪斯相册死亡
        public bool Event_13()
        {
            // 10569 maps to 722805 by the same offset.
            if (UnitDestory(10569))
            {
                ShowStory(722805);
                AddFlag(10569);
                return true;
            }
            return false;
        }

        //缪斯便携死亡
        public bool Event_14()
        {
            // 10570 gives 722806; the check uses only UnitDestory, not any round counter.
            if (UnitDestory(10570))
            {
                ShowStory(722806);
                AddFlag(10570);
                return true;
            }
            return false;
        }

        //缪斯播放器死亡
        public bool Event_15()
        {
            // Last of this group: 10571 gives 722807.
            if (UnitDestory(10571))
            {
                ShowStory(722807);
                AddFlag(10571);
                return true;
            }
            return false;
        }

        
        /// <summary>
        /// From here to Event_42 each handler watches one id from 13709 to 13732, in order, and
        /// shows the id plus 708800, e.g. 13709 gives 722509.
        /// </summary>
        public bool Event_19()
        {
            if (UnitDestory(13709))
            {
                ShowStory(722509);
                AddFlag(13709);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13710, summoned by Event_4 with second argument 21 and third 3, gives story 722510.
        /// </summary>
        public bool Event_20()
        {
            if (UnitDestory(13710))
            {
                ShowStory(722510);
                AddFlag(13710);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13711 comes from Event_4 at (21, 5); story 722511.
        /// </summary>
        public bool Event_21()
        {
            if (UnitDestory(13711))
            {
                ShowStory(722511);
                AddFlag(13711);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13712, Event_4's last id at second argument 21, gives 722512.
        /// </summary>
        public bool Event_22()
        {
            if (UnitDestory(13712))
            {
                ShowStory(722512);
                AddFlag(13712);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13713 is Event_4's first summon at second argument 23; story 722513.
        /// </summary>
        public bool Event_23()
        {
            if (UnitDestory(13713))
            {
                ShowStory(722513);
                AddFlag(13713);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13714 gives 722514 by the same offset of 708800.
        /// </summary>
        public bool Event_24()
        {
            if (UnitDestory(13714))
            {
                ShowStory(722514);
                AddFlag(13714);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13715 plus 708800 is 722515.
        /// </summary>
        public bool Event_25()
        {
            if (UnitDestory(13715))
            {
                ShowStory(722515);
                AddFlag(13715);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13716 closes the set from Event_4; story 722516.
        /// </summary>
        public bool Event_26()
        {
            if (UnitDestory(13716))
            {
                ShowStory(722516);
                AddFlag(13716);
                return true;
            }
            return false;
        }
        /// <summary>
        /// First of the ids Event_6 summons on EnemyRoundNum 5; story 722517.
        /// </summary>
        public bool Event_27()
        {
            if (UnitDestory(13717))
            {
                ShowStory(722517);
                AddFlag(13717);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13718, summoned by Event_6 at (21, 3), gives 722518.
        /// </summary>
        public bool Event_28()
        {
            if (UnitDestory(13718))
            {
                ShowStory(722518);
                AddFlag(13718);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13719, Event_6's summon at (21, 5), gives 722519.
        /// </summary>
        public bool Event_29()
        {
            if (UnitDestory(13719))
            {
                ShowStory(722519);
                AddFlag(13719);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13720, Event_6's summon at (21, 7), gives 722520.
        /// </summary>
        public bool Event_30()
        {
            if (UnitDestory(13720))
            {
                ShowStory(722520);
                AddFlag(13720);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13721 is Event_6's first id at second argument 23; story 722521.
        /// </summary>
        public bool Event_31()
        {
            if (UnitDestory(13721))
            {
                ShowStory(722521);
                AddFlag(13721);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13722 plus 708800 is 722522.
        /// </summary>
        public bool Event_32()
        {
            if (UnitDestory(13722))
            {
                ShowStory(722522);
                AddFlag(13722);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13723 gives 722523; each handler checks only its own id, so several can return true when
        /// several ids are destroyed.
        /// </summary>
        public bool Event_33()
        {
            if (UnitDestory(13723))
            {
                ShowStory(722523);
                AddFlag(13723);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13724 closes Event_6's set; story 722524.
        /// </summary>
        public bool Event_34()
        {
            if (UnitDestory(13724))
            {
                ShowStory(722524);
                AddFlag(13724);
                return true;
            }
            return false;
        }
        /// <summary>
        /// First of Event_8's ids, summoned on EnemyRoundNum 7; story 722525.
        /// </summary>
        public bool Event_35()
        {
            if (UnitDestory(13725))
            {
                ShowStory(722525);
                AddFlag(13725);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13726 from Event_8 at (21, 3); story 722526.
        /// </summary>
        public bool Event_36()
        {
            if (UnitDestory(13726))
            {
                ShowStory(722526);
                AddFlag(13726);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13727, Event_8's summon at (21, 5), gives 722527.
        /// </summary>
        public bool Event_37()
        {
            if (UnitDestory(13727))
            {
                ShowStory(722527);
                AddFlag(13727);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13728, Event_8's last id at second argument 21, gives 722528.
        /// </summary>
        public bool Event_38()
        {
            if (UnitDestory(13728))
            {
                ShowStory(722528);
                AddFlag(13728);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13729, first at second argument 23 in Event_8, gives 722529.
        /// </summary>
        public bool Event_39()
        {
            if (UnitDestory(13729))
            {
                ShowStory(722529);
                AddFlag(13729);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13730 plus 708800 is 722530.
        /// </summary>
        public bool Event_40()
        {
            if (UnitDestory(13730))
            {
                ShowStory(722530);
                AddFlag(13730);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13731, Event_8's summon at (23, 4), gives 722531.
        /// </summary>
        public bool Event_41()
        {
            if (UnitDestory(13731))
            {
                ShowStory(722531);
                AddFlag(13731);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 13732, the last id Event_8 summons, gives 722532, the highest story id in this run.
        /// </summary>
        public bool Event_42()
        {
            if (UnitDestory(13732))
            {
                ShowStory(722532);
                AddFlag(13732);
                return true;
            }
            return false;
        }

        #endregion
    }
}
