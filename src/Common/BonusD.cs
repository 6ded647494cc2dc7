/*
 * Loads reward packs from bonus.csv, grouping rows by PackId in file order, and draws one reward
 * from a pack. Init registers BonusType for parsing and registers itself as the file's reload
 * action, then rebuilds the table, so it must run before RandomBonus. Rows that name an equipment
 * class or a role type are resolved through PropertyD and RoleDataD, which must be loaded as well.
 */
using System.Collections.Generic;
using System.Linq;
using ClientLogic;

namespace Common
{
    /// <summary>
    /// 奖励包：bonus.csv中PackId相同的行组成一个包，每行是一种奖励及其权重和数量范围
    /// </summary>
    public class BonusD
    {
        public static BonusD Instance = new BonusD();

        public class BonusData
        {
            public int id;
            public int num;
            public BonusType type;
        }

        private Dictionary<string, List<BonusTemplate>> myPackConfigs = new Dictionary<string, List<BonusTemplate>>();

        public void Init()
        {
            JsonImportD.Instance.RegisterEnum(typeof(BonusType));
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("bonus.csv", Instance.Init);

            // A fresh dictionary on each reload drops packs removed from the file. Rows keep file
            // order, which both the weighted draw and the first-row pick rely on.
            myPackConfigs = new Dictionary<string, List<BonusTemplate>>();
            // bonus.csv
            foreach (var template in JsonImportD.Instance.ReadCsvFileToJsonList<BonusTemplate>("bonus.csv"))
            {
                if (!myPackConfigs.ContainsKey(template.PackId))
                {
                    myPackConfigs[template.PackId] = new List<BonusTemplate>();
                }
                myPackConfigs[template.PackId].Add(template);
            }
        }

        /// <summary>
        /// 从奖励包bonusString中抽一项。random为真时按Weight加权随机、数量在[Min,Max]内随机；
        /// 否则（仅用于展示）取包的第一项和Min。EType/RType行的Bonusid是装备小类/角色类型，
        /// 换成该类中的一个装备/角色id（随机或第一个）。未知的包返回null。
        /// </summary>
        public BonusData RandomBonus(string bonusString, bool random)
        {
            List<BonusTemplate> pack;
            // Null is tested first because Dictionary.TryGetValue throws on a null key.
            if (bonusString == null || !myPackConfigs.TryGetValue(bonusString, out pack))
            {
                LogUtils.Error("未知的奖励包 {0}", bonusString);
                return null;
            }
            // pack is never empty, because Init creates a list only when it adds a row to it.
            BonusTemplate template = pack[0];
            if (random)
            {
                // With int bounds the upper bound is excluded, so roll falls in [0, total weight).
                // With weights 3 and 1, rolls 0 to 2 pick the first row and 3 picks the second.
                // When the weights sum to 0, no row passes and pack[0] stays.
                int roll = UnityEngine.Random.Range(0, pack.Sum(p => p.Weight));
                foreach (var p in pack)
                {
                    if (roll < p.Weight)
                    {
                        template = p;
                        break;
                    }
                    roll -= p.Weight;
                }
            }

            var data = new BonusData();
            data.type = template.Type;
            // Max + 1 makes Max reachable: Min 2 and Max 4 give 2, 3 or 4.
            data.num = random ? UnityEngine.Random.Range(template.Min, template.Max + 1) : template.Min;
            data.id = template.Bonusid;
            // In these rows Bonusid names a class rather than an item, and the concrete id is
            // drawn using the same random flag.
            if (template.Type == BonusType.EType)
            {
                data.id = Pick(PropertyD.Instance.GetEquipByType(template.Bonusid), random);
            }
            else if (template.Type == BonusType.RType)
            {
                data.id = Pick(RoleDataD.Instance.GetAllFormation().Where(t => t.Rtype == template.Bonusid).Select(t => t.ClassID).ToList(), random);
            }
            return data;
        }

        private int Pick(List<int> ids, bool random)
        {
            // An empty class logs an error and returns 0, so the caller still gets a BonusData,
            // with id 0, instead of null.
            if (ids.Count == 0)
            {
                LogUtils.Error("奖励的类型中没有可选的id");
                return 0;
            }
            return random ? ids.PickRandom() : ids[0];
        }
    }
}
