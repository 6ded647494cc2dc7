/*
 * Three handlers key on MyRoundNum (rounds 1, 3 and 4) and two on UnitDestory for a single id
 * each. Round 1 mixes hit-rate changes with summons under both leading arguments, and rounds 3 and
 * 4 issue identical summon pairs. The id-watching handlers show a story and then call Retreat or
 * cut stats under leading argument 1. Each returns true only when its condition holds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //水镜：Part9
    public class ScriptCombat_1029 : CombatEventListener
    {
        //开场剧情+强制进场
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(102901);
                AdjustHitRate(1, -100, -1);
                AdjustHitRate(0, 200, -1);

                Summon(0, 11, 9, 15507, 300);
                Summon(0, 5, 11, 13101, 300);
                Summon(0, 6, 11, 13102, 300);
                Summon(1, 18, 2, 13201, 120);
                Summon(1, 19, 2, 13301, 120);

                return true;
            }
            return false;
        }

        //三轮剧情+增援
        public bool Event_2()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(102902);
                // Both summons pass the same second and third arguments (19, 3) with different
                // ids; Event_3 repeats these two calls unchanged in round 4.
                Summon(0, 19, 3, 12696, 120);
                Summon(0, 19, 3, 12697, 120);

                return true;
            }
            return false;
        }

        //四轮剧情+增援
        public bool Event_3()
        {
            if (MyRoundNum == 4)
            {
                ShowStory(102903);
                Summon(0, 19, 3, 12696, 120);
                Summon(0, 19, 3, 12697, 120);
                return true;
            }
            return false;
        }

        //超时空撤退&剧情
        public bool Event_4()
        {
            if(UnitDestory(13622))
            {
                ShowStory(102904);
                // -1 fills the id slot here, as in the adjustment calls elsewhere in this file.
                Retreat(1, -1);
                return true;
            }
            return false;
        }

        //中大死亡
        public bool Event_5()
        {
            if(UnitDestory(10612))
            {
                ShowStory(102905);
                AdjustHitRate(1, -100, -1);
                AdjustDodge(1, -100, -1);
                return true;
            }
            return false;
        }
    }
}
