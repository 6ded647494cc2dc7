/*
 * Loads route rows from route.csv. It keeps both the parsed list in file order and a table keyed
 * by RouteID for lookups.
 */
using System.Collections.Generic;

namespace Common
{
    [System.Serializable]
    public class RouteTemplate
    {
        public int RouteID;
        public string Name;
        public int SubChapter;
        public int MainChapter;
        public string Chapter;

        [NextParse(typeof(List<int>), NextParseType.List)]
        public List<List<int>> Resource;
    }

    public class RouteD
    {
        public static RouteD Instance = new RouteD();
        /// <summary>
        /// Stays null until Init runs. GetAllRouteTemplate hands back this same list object, not a
        /// copy.
        /// </summary>
        private List<RouteTemplate> myAllRouteTemplate;

        Dictionary<int, RouteTemplate> myConfigs = new Dictionary<int, RouteTemplate>();

        public RouteD()
        {
        }

        public void Init()
        {
            // Passing Instance.Init means a change to route.csv re-reads both the list and the
            // table.
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("route.csv",Instance.Init);
            
            myAllRouteTemplate = JsonImportD.Instance.ReadCsvFileToJsonList<RouteTemplate>("route.csv");
            myConfigs.Clear();
            foreach (var tempProperty in myAllRouteTemplate)
            {
                // Rows that share a RouteID overwrite one another in the table, but all of them
                // remain in myAllRouteTemplate.
                myConfigs[tempProperty.RouteID] = tempProperty;
            }
        }

        public List<RouteTemplate> GetAllRouteTemplate()
        {
            return myAllRouteTemplate;
        }

        public RouteTemplate GetRouteTemplate(int id)
        {
            RouteTemplate ret = null;

            if (myConfigs.TryGetValue(id, out ret))
            {
                return ret;
            }

            return null;
        }
    }
}
