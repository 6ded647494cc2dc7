/*
 * Loads battle stage rows from battle_stage.csv into one table keyed by ID, plus two subsets: rows
 * passing IsEctype, and rows that fail it but pass IsTurtoial. Init registers itself as the reload
 * action for that file, so an update reruns it. The three Clear calls make each reload replace the
 * earlier contents rather than merge with them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    public class BattleStageD
    {
        public static BattleStageD Instance = new BattleStageD();
        private Dictionary<int, BattleStageTemplate> myConfigs = new Dictionary<int, BattleStageTemplate>();
        private Dictionary<int, BattleStageTemplate> ectypeConfigs = new Dictionary<int, BattleStageTemplate>();
        private Dictionary<int, BattleStageTemplate> turorialConfigs = new Dictionary<int, BattleStageTemplate>();

        public void Init()
        {
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("battle_stage.csv", Instance.Init);
            var bonusTemplateList = JsonImportD.Instance.ReadCsvFileToJsonList<BattleStageTemplate>("battle_stage.csv");
            myConfigs.Clear();
            ectypeConfigs.Clear();
            turorialConfigs.Clear();
            //按行读取CSV到对应列表里
            foreach (var template in bonusTemplateList)
            {
                // A repeated ID is not rejected: the later row overwrites the earlier one in every
                // table it reaches.
                myConfigs[template.ID] = template;
                // Because of the else-if, a row passing both checks lands only in ectypeConfigs,
                // never in turorialConfigs.
                if (template.IsEctype())
                {
                    ectypeConfigs[template.ID] = template;
                }
                else if(template.IsTurtoial())
                {
                    turorialConfigs[template.ID] = template;
                }
            }
        }

        public BattleStageTemplate GetBattleStageTemplate(int id)
        {
            BattleStageTemplate template = null;
            if (myConfigs.TryGetValue(id, out template))
                return template;
            return null;
        }

        public List<int> GetEnemyUnitRole(int id)
        {
            // An unknown id logs an error and returns null, not an empty list, so callers must
            // null-check the result.
            var template = GetBattleStageTemplate(id);
            if(template == null)
            {
                LogUtils.Error("没有找到地图id{0}",id);
                return null;
            }
            return template.Enemy;
        }

        public List<int> GetSupportRole(int id)
        {
            var template = GetBattleStageTemplate(id);
            if (template == null)
            {
                LogUtils.Error("没有找到地图id{0}", id);
                return null;
            }
            return template.Supporter;
        }
		
		public List<BattleStageTemplate> GetAllEctype(){
			// ToList builds a new list on each call, so callers can change it without altering the
			// stored table.
			if(ectypeConfigs != null)
				return ectypeConfigs.Values.ToList();
			return new List<BattleStageTemplate>();
		}
        
        public List<BattleStageTemplate> GetAllTutorial()
        {
            if(turorialConfigs != null)
                return turorialConfigs.Values.ToList();
            return new List<BattleStageTemplate>();
        }
    }
}
