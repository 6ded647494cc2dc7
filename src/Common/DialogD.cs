/*
 * Holds dialog rows from story.csv, keyed by ClassId. DialogD.Init builds the table through
 * PostDaemonInit, which also registers Init as the reload action for the file. DialogTemplate is
 * the row shape; DialogArg carries no fields.
 */
using System;
using System.Collections.Generic;

using Common;
using LitJson;


namespace Common
{
    [System.Serializable]
    public class DialogTemplate
    {
        public int ClassId;
        public string Content;
        public List<string> Action;
        public int ApplyScript;
        public string Memo;
        public string Name;
        public int Next;
        public int Role;
        public int Icon;
        public List<string> Bonus;
        public bool CanSkip;
    }

    [System.Serializable]
    public class DialogArg
    {
    }

    public class DialogD
    {
        public static DialogD Instance = new DialogD();

        /// <summary>
        /// Null until Init runs, so Init must come before any lookup.
        /// </summary>
        private Dictionary<int, DialogTemplate> myDialogConfig;

        public void Init() { PostDaemonInit(); }
        private void PostDaemonInit()
        {
            myDialogConfig = new Dictionary<int, DialogTemplate>();
            List<DialogTemplate> x = JsonImportD.Instance.ReadCsvFileToJsonList<DialogTemplate>("story.csv");
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("story.csv", Instance.Init);
            foreach (var e in x)
            {
                // Add throws on a repeated ClassId, unlike the indexer used by the other tables,
                // so story.csv must not reuse an id.
                myDialogConfig.Add(e.ClassId, e);
            }
        }

        public DialogTemplate GetDialogTemplate(int id)
        {
            DialogTemplate template;
            if (myDialogConfig.TryGetValue(id, out template))
                return template;
            return null;
        }
        public List<string> GetDialogItems(int id)
        {
            // Copies the Action list so the caller can change it freely. The id must exist, since
            // an unknown id gives a null template here.
            return new List<string>(GetDialogTemplate(id).Action);
        }
    }
}
