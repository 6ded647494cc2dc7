/*
 * Loads Prop.csv into a table keyed by PropID and returns templates by id. Init registers the
 * three enums the rows use and registers itself as the file's reload action, then replaces the
 * whole table; a later row with a repeated PropID overwrites an earlier one.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 技能和buff使用的属性模板
    /// </summary>
    public class PropD
    {
        public static PropD Instance = new PropD();

        private Dictionary<int, PropTemplate> myPropConfigs = new Dictionary<int, PropTemplate>();

        public void Init()
        {
            JsonImportD.Instance.RegisterEnum(typeof(PropKey));
            JsonImportD.Instance.RegisterEnum(typeof(ApplyTarget));
            JsonImportD.Instance.RegisterEnum(typeof(PropApplyType));
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("Prop.csv", Instance.Init);

            myPropConfigs = new Dictionary<int, PropTemplate>();
            // Prop.csv
            foreach (var template in JsonImportD.Instance.ReadCsvFileToJsonList<PropTemplate>("Prop.csv"))
            {
                myPropConfigs[template.PropID] = template;
            }
        }

        /// <summary>
        /// Unknown ids return null instead of throwing, so callers must check the result.
        /// </summary>
        public PropTemplate GetPropertyTemplate(int propId)
        {
            PropTemplate template;
            if (myPropConfigs.TryGetValue(propId, out template))
            {
                return template;
            }
            return null;
        }
    }
}
