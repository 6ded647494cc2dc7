/*
 * Loads the rows of recycle.csv into a table keyed by ClassId and looks entries up by that id.
 * Init can run again when the file is reloaded.
 */
namespace Common
{
    using System;
    using System.Collections.Generic;
     

    /// <summary>
    /// The public fields are filled by matching the keys in the file's second header row.
    /// </summary>
    [Serializable]
    public class RecycleTemplate
    {
        public int ClassId;
        public string Name;
        public int Item1;
        public int Item3;
        public int Item4;
        public int Item5;
    }

    public class RecycleD
    {
        Dictionary<int, RecycleTemplate> myRecycleConfig = new Dictionary<int, RecycleTemplate>();

        public RecycleD()
        {
        }

        public void Init()
        {
            PostDaemonInit();
        }
        
        /// <summary>
        /// A fresh dictionary is made on each load, so a reload drops old entries; a repeated
        /// ClassId makes Dictionary.Add throw.
        /// </summary>
        void PostDaemonInit()
        {
            myRecycleConfig = new Dictionary<int, RecycleTemplate>();

            List<RecycleTemplate> TempinfoList = JsonImportD.Instance.ReadCsvFileToJsonList<RecycleTemplate>("recycle.csv");
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("recycle.csv", Instance.Init);
            foreach (RecycleTemplate item in TempinfoList)
            {
                myRecycleConfig.Add(item.ClassId, item);
            }
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public RecycleTemplate GetRecycleTemplate(int classId)
        {
            RecycleTemplate currTemplate;
            if (myRecycleConfig.TryGetValue(classId, out currTemplate))
            {
                return currTemplate;
            }
            return null;
        }
        public static RecycleD Instance = new RecycleD();


    }
}
