/*
 * Holds the role, role-type and level-up tables read from role.csv, role_type.csv and
 * role_level.csv, and answers lookups and filtered lists over the roles. Init must run first; it
 * registers the enums the rows use and registers itself as the reload action for all three files,
 * then rebuilds every table. The list queries scan the role table on each call, and the type
 * queries reduce it to sorted, distinct Rtype values.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 角色、角色类型和升级经验的模板
    /// </summary>
    public class RoleDataD
    {
        public static RoleDataD Instance = new RoleDataD();

        private Dictionary<int, RoleTemplate> myRoleConfigs = new Dictionary<int, RoleTemplate>();
        private Dictionary<int, RoleTypeTemplate> myRoleTypeConfigs = new Dictionary<int, RoleTypeTemplate>();
        private Dictionary<int, RoleLevelTemplate> myRoleLevelConfigs = new Dictionary<int, RoleLevelTemplate>();

        /// <summary>
        /// Roles and role types are keyed by ClassID and levels by Level. A later row with a
        /// repeated key replaces an earlier one, and changing any one file rebuilds all three
        /// tables.
        /// </summary>
        public void Init()
        {
            JsonImportD.Instance.RegisterEnum(typeof(MyRoleRare));
            JsonImportD.Instance.RegisterEnum(typeof(MyRoleNation));
            JsonImportD.Instance.RegisterEnum(typeof(MoveType));
            JsonImportD.Instance.RegisterEnum(typeof(TeamType));
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("role.csv", Instance.Init);
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("role_type.csv", Instance.Init);
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("role_level.csv", Instance.Init);

            myRoleConfigs = new Dictionary<int, RoleTemplate>();
            // role.csv
            foreach (var template in JsonImportD.Instance.ReadCsvFileToJsonList<RoleTemplate>("role.csv"))
            {
                myRoleConfigs[template.ClassID] = template;
            }
            myRoleTypeConfigs = new Dictionary<int, RoleTypeTemplate>();
            // role_type.csv
            foreach (var template in JsonImportD.Instance.ReadCsvFileToJsonList<RoleTypeTemplate>("role_type.csv"))
            {
                myRoleTypeConfigs[template.ClassID] = template;
            }
            myRoleLevelConfigs = new Dictionary<int, RoleLevelTemplate>();
            // role_level.csv
            foreach (var template in JsonImportD.Instance.ReadCsvFileToJsonList<RoleLevelTemplate>("role_level.csv"))
            {
                myRoleLevelConfigs[template.Level] = template;
            }
        }

        public RoleTemplate GetRoleTemplate(int id)
        {
            RoleTemplate template;
            // Unknown ids return null instead of throwing.
            if (myRoleConfigs.TryGetValue(id, out template))
            {
                return template;
            }
            return null;
        }

        /// <summary>
        /// 未知类型（如0表示全部）返回null
        /// </summary>
        public RoleTypeTemplate GetRoleTypeTemplate(int rtype)
        {
            RoleTypeTemplate template;
            if (myRoleTypeConfigs.TryGetValue(rtype, out template))
            {
                return template;
            }
            return null;
        }

        /// <summary>
        /// 从level升到下一级所需的经验；没有这一级（已满级）返回0
        /// </summary>
        public int GetRoleLevelUpExpTemplate(int level)
        {
            RoleLevelTemplate template;
            // A level row whose NeedExp is 0 returns the same 0 as a missing level.
            if (myRoleLevelConfigs.TryGetValue(level, out template))
            {
                return template.NeedExp;
            }
            return 0;
        }

        public List<RoleTemplate> GetAllFormation()
        {
            // ToList makes a new list on each call, so callers can change it without touching the
            // table; its order follows the dictionary's enumeration.
            return myRoleConfigs.Values.ToList();
        }

        public IEnumerable<int> GetAllFormationType()
        {
            // The role list is copied when the method is called, while the distinct sorting runs
            // when the result is enumerated. For example, roles of types 3, 1 and 3 give 1 then 3.
            return GetAllFormation().Select(t => t.Rtype).Distinct().OrderBy(t => t);
        }

        public List<RoleTemplate> GetAllHandBook()
        {
            // Keeps only roles whose HandBook flag is set.
            return myRoleConfigs.Values.Where(t => t.HandBook).ToList();
        }

        public IEnumerable<int> GetAllHandBookType()
        {
            return GetAllHandBook().Select(t => t.Rtype).Distinct().OrderBy(t => t);
        }

        /// <summary>
        /// 商店出售的角色：有价格且开放章节不超过chapter
        /// </summary>
        public List<int> GetShopRoleByChapter(int chapter)
        {
            // Same shop rule as the equipment query: a positive Price and a MainChapter no later
            // than chapter.
            return myRoleConfigs.Values.Where(t => t.Price > 0 && t.MainChapter <= chapter).Select(t => t.ClassID).ToList();
        }
    }
}
