/*
 * Loads the achievement and description CSV tables into a singleton and indexes achievements by
 * ID, by main chapter and by battle. It serves lookups, formatted descriptions and dispatch of
 * triggers per battle. Init registers itself to rerun when either CSV changes. It takes each
 * achievement's chapter numbers from the room template of its battle. Each Ψ in a description
 * becomes a numbered format slot, which GetDesc fills from the achievement's Value list.
 * TryTrigger invokes a formula named after the trigger for every achievement of a battle that is
 * not yet completed.
 */
using Common;
using System;
using System.Collections.Generic;

namespace Common
{
    [Serializable]
    public class AchievementTemplate
    {
        public int ID;
        public string Name;
        public int Battle;
        public string Trigger;
        /// <summary>
        /// Parameters for the description slots. GetDesc handles 1 to 4 entries.
        /// </summary>
        public List<int> Value;
        public string Bouns;
        /// <summary>
        /// Not read from the CSV: Init copies these from the room template of Battle.
        /// </summary>
        public int mainChapter;
        public int subChapter;
    }

    [Serializable]
    public class AchievementDescTemplate
    {
        public string Trigger;
        public string Desc;
    }

    public class AchievementD
    {
        public static AchievementD Instance = new AchievementD();

        private Dictionary<int, AchievementTemplate> myConfigs = new Dictionary<int, AchievementTemplate>();
        /// <summary>
        /// Achievements grouped by main chapter, and by battle ID.
        /// </summary>
        private Dictionary<int, List<AchievementTemplate>> myChapterConfigs = new Dictionary<int, List<AchievementTemplate>>();
        private Dictionary<int, List<AchievementTemplate>> myBattleConfigs = new Dictionary<int, List<AchievementTemplate>>();

        public void Init()
        {
            // Either file changing reruns this whole method.
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("achievement.csv", Instance.Init);
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("achieve_class.csv", Instance.Init);

            // 成就信息
            List<AchievementTemplate> list = JsonImportD.Instance.ReadCsvFileToJsonList<AchievementTemplate>("achievement.csv");
            this.myChapterConfigs.Clear();
            this.myBattleConfigs.Clear();
            foreach (AchievementTemplate item in list)
            {
                int id = item.ID;
                this.myConfigs[id] = item;
                // The chapter numbers come from the room template of the achievement's battle.
                var room = RoomD.Instance.GetRoomTemplate(item.Battle);
                item.mainChapter = room.MainChapter;
                item.subChapter = room.SubChapter;

                List<AchievementTemplate> tmp;
                if (this.myChapterConfigs.TryGetValue(room.MainChapter, out tmp))
                {
                    tmp.Add(item);
                }
                else
                {
                    tmp = new List<AchievementTemplate>() { item };
                    this.myChapterConfigs[room.MainChapter] = tmp;
                }

                List<AchievementTemplate> btmp;
                if (this.myBattleConfigs.TryGetValue(item.Battle, out btmp))
                {
                    btmp.Add(item);
                }
                else
                {
                    btmp = new List<AchievementTemplate>() { item };
                    this.myBattleConfigs[item.Battle] = btmp;
                }
            }
            // 成就描述
            List<AchievementDescTemplate> list2 = JsonImportD.Instance.ReadCsvFileToJsonList<AchievementDescTemplate>("achieve_class.csv");
            foreach (AchievementDescTemplate item in list2)
            {
                int index, param = 0;
                // Each pass replaces the first remaining Ψ with the next index, so "Win Ψ with Ψ"
                // becomes "Win {0} with {1}". The inserted braces contain no Ψ, so the loop ends.
                while ((index = item.Desc.IndexOf("Ψ")) >= 0)
                {
                    item.Desc = item.Desc.Remove(index, 1).Insert(index, "{" + param + "}");
                    ++param;
                }
                // A later row with the same Trigger replaces the earlier one.
                this.myDescConfigs[item.Trigger] = item;
            }
        }

        /// <summary>
        /// Returns null for an unknown ID.
        /// </summary>
        public AchievementTemplate GetAchievementTemplate(int id)
        {
            AchievementTemplate result = null;
            this.myConfigs.TryGetValue(id, out result);
            return result;
        }

        /// <summary>
        /// Filters the main-chapter group by sub chapter. It always returns a new list, which is
        /// empty when nothing matches.
        /// </summary>
        public List<AchievementTemplate> GetAchievementTemplateByChapter(int mainChapter, int subChapter)
        {
            List<AchievementTemplate> result;
            if (this.myChapterConfigs.TryGetValue(mainChapter, out result))
            {
                var filter = new List<AchievementTemplate>();
                foreach (var item in result)
                {
                    if (item.subChapter == subChapter)
                    {
                        filter.Add(item);
                    }
                }
                return filter;
            }
            return new List<AchievementTemplate>();
        }

        /// <summary>
        /// For a known battle this returns the stored list itself, so changes made by a caller
        /// alter the index. Otherwise it returns a new empty list.
        /// </summary>
        public List<AchievementTemplate> GetAchievementByBattle(int battle)
        {
            List<AchievementTemplate> result;
            if (this.myBattleConfigs.ContainsKey(battle))
            {
                result = this.myBattleConfigs[battle];
            }
            else
            {
                result = new List<AchievementTemplate>();
            }
            return result;
        }

        Dictionary<string, AchievementDescTemplate> myDescConfigs = new Dictionary<string, AchievementDescTemplate>();

		public string GetDesc(AchievementTemplate template)
        {
            string trigger = template.Trigger;
            // Throws KeyNotFoundException when no description row exists for the trigger.
            string desc = this.myDescConfigs[trigger].Desc;
            List<int> values = template.Value;
            // The number of values chooses the format arguments. For ship_appoint the single
            // value, and for limit_sink the second value, is a role ID that is shown by role name.
            // Example: limit_sink with [3, 1001] fills {0} with 3 and {1} with the name of role
            // 1001. Zero values, or more than four, give an empty string.
            switch (values.Count)
            {
                case 1:
                    if (template.Trigger == "ship_appoint")
                    {
                        return string.Format(desc, RoleDataD.Instance.GetRoleTemplate(values[0]).Name);
                    }
                    else
                    {
                        return string.Format(desc, values[0]);
                    }
                case 2:
                    if (template.Trigger == "limit_sink")
                    {
                        return string.Format(desc, values[0], RoleDataD.Instance.GetRoleTemplate(values[1]).Name);
                    }
                    else
                    {
                        return string.Format(desc, values[0], values[1]);
                    }
                case 3: return string.Format(desc, values[0], values[1], values[2]);
                case 4: return string.Format(desc, values[0], values[1], values[2], values[3]);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns false only when the battle has no achievements. Otherwise it returns true, even
        /// if every achievement is already completed. Each pending template goes to the formula
        /// "ACHIEVEMENT_" + Trigger, for example "ACHIEVEMENT_limit_sink".
        /// </summary>
        public bool TryTrigger(int battle)
        {
            if (!this.myBattleConfigs.ContainsKey(battle))
            {
                return false;
            }
            List<AchievementTemplate> templates = this.myBattleConfigs[battle];

            Player me = Global.MainMeManager.MainPlayer;
            foreach (AchievementTemplate temp in templates)
            {
                if (me.IsCompletedAchievement(temp.ID))
                {
                    continue;
                }

                FormulaD.Instance.InvokeFormula("ACHIEVEMENT_" + temp.Trigger, temp);
            }
            return true;
        }
	}
}
