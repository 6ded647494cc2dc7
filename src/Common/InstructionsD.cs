/*
 * Help-page data from Instruction.csv, indexed by ID and by AliasName, and grouped into pages by
 * Firsthead text. The groups form a two-level index: a group's position is the first-level page,
 * and an entry's position inside it is the second-level index. Page titles, alias positions and
 * (first, second) lookups all resolve through mySameGroups. Init clears only the grouping before
 * rebuilding it.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    [System.Serializable]
    public class InstructionsTemplate
    {
        public int ID;
        public string Firsthead;
        public string Secondhead;
        public string Picture;
        public string Instruction;
        public string AliasName;
    }
    public class InstructionsD
    {
        public static InstructionsD Instance = new InstructionsD();

        private Dictionary<int, InstructionsTemplate> myConfigs = new Dictionary<int, InstructionsTemplate>();
        private Dictionary<string, InstructionsTemplate> myAliasConfigs = new Dictionary<string, InstructionsTemplate>();
        /// <summary>
        /// Each group lists the ids sharing one Firsthead, in file order; groups are ordered by the
        /// first appearance of their Firsthead.
        /// </summary>
        private List<List<int>> mySameGroups = new List<List<int>>();


        public void Init()
        {
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("Instruction.csv", Instance.Init);
            var instructionsList = JsonImportD.Instance.ReadCsvFileToJsonList<InstructionsTemplate>("Instruction.csv");
            mySameGroups.Clear();

            //按行读取CSV到对应列表里
            foreach (InstructionsTemplate template in instructionsList)
            {
                var id = template.ID;
                myConfigs[id] = template;
                myAliasConfigs[template.AliasName] = template;

                //初始化相同组数据
                List<int> sames = SameGroup(id);
                if (sames.Count == 0)
                {
                    mySameGroups.Add(new List<int>() { id });
                }
                else
                {
                    sames.Add(id);
                }
            }
        }

        //返回相同组数据
        private List<int> SameGroup(int id)
        {
            var template = GetInstructionsTemplate(id);
            foreach (List<int> sames in mySameGroups)
            {
                foreach (int itemId in sames)
                {
                    var itemTemplate = GetInstructionsTemplate(itemId);
                    // Only Firsthead is compared; the template for id must already be in
                    // myConfigs, which Init ensures.
                    if (itemTemplate.Firsthead == template.Firsthead)
                        return sames;
                }
            }
            return new List<int>();
        }

        public InstructionsTemplate GetInstructionsTemplate(int id)
        {
            InstructionsTemplate template = null;
            if (myConfigs.TryGetValue(id, out template))
                return template;
            return null;
        }

        public InstructionsTemplate GetInstructionsTemplate(string aliasName)
        {
            InstructionsTemplate template = null;
            if (myAliasConfigs.TryGetValue(aliasName, out template))
                return template;
            return null;
        }

        public List<int> GetSameGroup(int index)
        {
            // No bounds check: index must lie between 0 and the group count minus one, or the list
            // indexer throws.
            return mySameGroups[index];
        }

        public List<List<int>> GetAllSameGroups()
        {
            // Returns the stored list itself, not a copy, so changes made by callers alter the
            // grouping.
            return mySameGroups;
        }

        public string GetFirstHeadName(int index)
        {
            List<int> sames = mySameGroups[index];
            // All members of a group share this Firsthead by construction, so the first id is
            // enough.
            var template = GetInstructionsTemplate(sames[0]);
            //用于显示的第一页指导面板标题为firsthead
            return template.Firsthead;
        }

        //返回对应的二级页码
        public int GetSecondHeadIndex(int firstHeadIndex, string aliasName)
        {
            // With group [1, 3], the alias of 3 gives 1, the alias of 1 gives 0, and any other
            // alias gives -1.
            List<int> sames = mySameGroups[firstHeadIndex];
            int secondHeadIndex = 0;
            foreach (int itemId in sames)
            {
                InstructionsTemplate itemTemplate = GetInstructionsTemplate(itemId);
                if (itemTemplate.AliasName == aliasName)
                {
                    return secondHeadIndex;
                }
                secondHeadIndex++;
            }
            return -1;
        }

        public int GetGroupIndexByAliasName(string aliasName)
        {
            // Counts groups, not rows: returns the position of the first group holding a row with
            // this alias, or -1.
            int index = 0;
            foreach (List<int> sames in mySameGroups)
            {
                foreach (int itemId in sames)
                {
                    InstructionsTemplate itemTemplate = GetInstructionsTemplate(itemId);
                    if (itemTemplate.AliasName == aliasName)
                    {
                        return index;
                    }
                }
                index++;
            }
            return -1;
        }

        public InstructionsTemplate GetTemplateByFirstAndSecond(int first, int second)
        {
            // Reverses the index lookups above: with groups [[1, 3], [2]], (1, 0) yields template
            // 2. Both indexes must be in range.
            List<int> sames = mySameGroups[first];
            return GetInstructionsTemplate(sames[second]);
        }
    }
}
