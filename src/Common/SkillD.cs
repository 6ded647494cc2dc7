/*
 * Keeps the skill templates from Skill.csv in a dictionary keyed by SkillID, shared through the
 * static Instance. Init reloads the table, and registering Instance.Init with CsvFileAutoUpdate
 * makes a change to the file rebuild the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace Common
{
    public class SkillD
    {
        public bool DaemonInit = true;
        private Dictionary<int, SkillTemplate> mySkillConfigs = new Dictionary<int, SkillTemplate>();
        public SkillD()
        {

        }
        public void Init()
        {
            PostDaemonInit();
        }
        public void PostDaemonInit()
        {
            List<SkillTemplate> Temps = JsonImportD.Instance.ReadCsvFileToJsonList<SkillTemplate>("Skill.csv");
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("Skill.csv", Instance.Init);
            // A fresh dictionary is built on each load. If two rows share a SkillID, the later row
            // wins.
            mySkillConfigs = new Dictionary<int, SkillTemplate>();
            foreach (var item in Temps)
            {
                mySkillConfigs[item.SkillID] = item;
            }
        }
        public SkillTemplate GetSkillertyTemplate(int id)
        {
            // Returns null for an unknown id instead of throwing.
            if (mySkillConfigs.ContainsKey(id))
            {
                return mySkillConfigs[id];
            }
            return null;
        }

        public static SkillD Instance = new SkillD();
    }
}
