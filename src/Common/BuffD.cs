/*
 * Reads Buff.csv into a dictionary keyed by BuffID and answers lookups by id. Init delegates to
 * PostDaemonInit, which also registers Init to rerun when the file updates.
 */
using System.Collections.Generic;

using Common;
using LitJson;


namespace Common
{
    public class BuffD
    {
        public static BuffD Instance = new BuffD();

        private Dictionary<int, BuffTemplate> myBuffConfigs = new Dictionary<int, BuffTemplate>();

        public bool DaemonInit = true;

        public void Init()
        {
            PostDaemonInit();
        }

        public void PostDaemonInit()
        {
            List<BuffTemplate> BuffTemplateList =
                JsonImportD.Instance.ReadCsvFileToJsonList<BuffTemplate>("Buff.csv");

            //按行读取CSV到对应列表里
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("Buff.csv", Instance.Init);
            // A new dictionary replaces the old one, so buffs removed from the file vanish after a
            // reload. A later row with a repeated BuffID overwrites the earlier one.
            myBuffConfigs = new Dictionary<int, BuffTemplate>();
            foreach (BuffTemplate template in BuffTemplateList)
            {
                myBuffConfigs[template.BuffID] = template;
            }
        }

        /// <summary>
        /// Returns null for an id absent from the loaded file.
        /// </summary>
        public BuffTemplate GetBuffertyTemplate(int id)
        {
            if (myBuffConfigs.ContainsKey(id))
            {
                return myBuffConfigs[id];
            }
            return null;
        }
    }
}
