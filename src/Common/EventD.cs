/*
 * Loads map events from map_event.csv into a table keyed by ClassId and serves lookups by id. Init
 * first registers the EventType and TeamType enums with the importer; EventTemplate has fields of
 * those two types. It then registers itself as the file's reload action, clears the table and
 * refills it.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    [System.Serializable]
    public class EventTemplate
    {
        public int ClassId;
        public string Name;
        public EventType MyType;
        public string Icon;
        public string Script;
        public int Dialog;
        public string FinishedIcon;
        public int MainChapter;
        public int SubChapter;
        public TeamType FleetType;
    }

    public class EventD
    {
        public static EventD Instance = new EventD();
        private Dictionary<int, EventTemplate> myConfigs = new Dictionary<int, EventTemplate>();

        public void Init()
        {
            JsonImportD.Instance.RegisterEnum(typeof(EventType));
            JsonImportD.Instance.RegisterEnum(typeof(TeamType));

            CsvFileAutoUpdate.Instance.RegisterUpdateAction("map_event.csv", Instance.Init);
            var eventList = JsonImportD.Instance.ReadCsvFileToJsonList<EventTemplate>("map_event.csv");
            myConfigs.Clear();
            foreach (EventTemplate template in eventList)
            {
                // A repeated ClassId overwrites the earlier row, so the last one in the file wins.
                myConfigs[template.ClassId] = template;
            }
        }

        public EventTemplate GetEventTemplate(int id)
        {
            EventTemplate template = null;
            // An unknown id returns null.
            if (myConfigs.TryGetValue(id, out template))
                return template;
            return null;
        }
    }
}
