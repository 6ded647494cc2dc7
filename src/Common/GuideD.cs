/*
 * Tutorial guide data from guide.csv, indexed by ClassId and by AliasName, with rows grouped by
 * their Group text in file order. TryGuide decides whether a guide step should show for the main
 * player. CompletedGuide marks a whole group done, but only when its final step is the one
 * completed. Both rely on the alias table and the grouping, so Init must run first.
 */
using System;
using System.Collections.Generic;

using Common;

using LitJson;


namespace Common
{
    [System.Serializable]
    public class GuideTemplate
    {
        public int ClassId;
        public string Name;
        public string Group;
        public string Content;
        public string GuideTargetCode;
        public string DialogName;
        public List<int> CellCoord;
        public bool Force;
        public string AliasName;
        public GuideDirection Direction;
    }

    public class GuideD
    {
        public static GuideD Instance = new GuideD();

        private Dictionary<int, GuideTemplate> myConfigs = new Dictionary<int, GuideTemplate>();
        private Dictionary<string, GuideTemplate> myAliasConfigs = new Dictionary<string, GuideTemplate>();
        /// <summary>
        /// Each inner list holds the ids sharing one Group value, in the order the rows were read;
        /// the last id counts as the group's final step.
        /// </summary>
        private List<List<int>> mySameGroups = new List<List<int>>();

        public void Init()
        {
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("guide.csv", Instance.Init);
            JsonImportD.Instance.RegisterEnum(typeof(GuideDirection));
            var bonusTemplateList = JsonImportD.Instance.ReadCsvFileToJsonList<GuideTemplate>("guide.csv");

            // Only the grouping is cleared; myConfigs and myAliasConfigs keep keys from earlier
            // loads and are overwritten key by key.
            mySameGroups.Clear();
            //按行读取CSV到对应列表里
            foreach (var template in bonusTemplateList)
            {
                var id = template.ClassId;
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
            // The id's own template must already be in myConfigs; Init stores it just before
            // calling.
            var template = GetGuideTemplate(id);
            foreach (List<int> sames in mySameGroups)
            {
                foreach (int itemId in sames)
                {
                    var itemTemplate = GetGuideTemplate(itemId);
                    if (itemTemplate.Group == template.Group)
                        return sames;
                }
            }
            return new List<int>();
        }

        public GuideTemplate GetGuideTemplate(int id)
        {
            GuideTemplate template = null;
            if (myConfigs.TryGetValue(id, out template))
                return template;
            return null;
        }

        public GuideTemplate GetGuideTemplate(string aliasName)
        {
            GuideTemplate template = null;
            if (myAliasConfigs.TryGetValue(aliasName, out template))
                return template;
            return null;
        }

        /// <summary>
        /// Returns true only when the player has a nonzero creation time, still needs guidance, and
        /// has not completed this alias's guide id.
        /// </summary>
        public bool TryGuide(string aliasName)
        {
            var player = Global.MainMeManager.MainPlayer;
            if (player.MyCreatedTime == 0)
            {
                return false;
            }
            if (!player.NeedGuide)
            {
                return false;
            }
            // The alias must be known, because an unknown alias gives a null template here.
            GuideTemplate template = GetGuideTemplate(aliasName);
            if (player.IsCompletedGuide(template.ClassId))
            {
                return false;
            }
            return true;
        }

        public void CompletedGuide(string aliasName)
        {
            GuideTemplate template = GetGuideTemplate(aliasName);
            int id = template.ClassId;
            List<int> sames = SameGroup(id);
            //如果不是最终target 按下一步按钮 则不记入
            if(sames.Count == 0 || sames[sames.Count-1] != id)
            {
                return;
            }
            var player = Global.MainMeManager.MainPlayer;
            foreach (int itemId in sames)
            {
                player.addCompletedGuide(itemId);
            }
        }
    }
}
