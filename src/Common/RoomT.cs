/*
 * Loads map rows from map.csv and answers lookups by id, by chapter or by room type. Init fills
 * one table with all rooms, two subsets for Ectype and Tutorial rooms, and a map from each main
 * chapter to its distinct sub chapters, built only from Main rooms. The chapter-order helpers read
 * that map: GetAllMainChapters and GetAllSubChapters return sorted copies, and CalCNextChapter
 * uses them to step through the progression. Lookups by chapter scan every room and return the
 * first match in dictionary enumeration order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    [System.Serializable]
    public class RoomTemplate
    {
        public int Id;
        public string Name;
        public RoomType MyType;

        public int SubChapter;
        public int MainChapter;
        public string Chapter;

        public string Volume;

        public string Desc;
		public string WinDesc;
        public int NeedMC;
        public int NeedSC;
        public List<int> BonusIcon;

        public bool IsEctype ()
        {
            return MyType == RoomType.Ectype;
        }

        public bool IsTurtoial ()
        {
            return MyType == RoomType.Tutorial;
        }
    }

    /// <summary>
    /// Singleton that holds all map templates, the Ectype and Tutorial subsets, and the
    /// main-chapter-to-sub-chapter relation.
    /// </summary>
    public class RoomD
    {
        public static RoomD Instance = new RoomD();
        static System.Comparison<int> sb;

        static System.Comparison<int> sc;
        Dictionary<int, RoomTemplate> myConfigs = new Dictionary<int, RoomTemplate>();

        Dictionary<int, RoomTemplate> ectypeConfigs = new Dictionary<int, RoomTemplate>();
        Dictionary<int, RoomTemplate> turorialConfigs = new Dictionary<int, RoomTemplate>();

        //每个大章节都包含多个小章节,记录这个关系
        //key 大章节id, value 小章节容器
        Dictionary<int, List<int>> myMainChapterConnect = new Dictionary<int, List<int>>();

        public RoomD()
        {
            
        }

        public void Init()
        {
            
            // RoomType is registered before the CSV is parsed, so that the MyType column can be
            // read as the enum.
            JsonImportD.Instance.RegisterEnum(typeof(RoomType));
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("map.csv",Instance.Init);
            
            var tempConfigs = JsonImportD.Instance.ReadCsvFileToJsonList<RoomTemplate>("map.csv");

            // All four tables are cleared, so a reload does not keep rows that were removed from
            // the file.
            myConfigs.Clear();
            ectypeConfigs.Clear();
            turorialConfigs.Clear();
            myMainChapterConnect.Clear();
            
            foreach (var tempProperty in tempConfigs)
            {
                myConfigs[tempProperty.Id] = tempProperty;
                InitMainChapterConnect(tempProperty);
                
                // A room goes into at most one subset, and rooms of other types stay only in
                // myConfigs.
                if (tempProperty.IsEctype())
                {
                    ectypeConfigs[tempProperty.Id] = tempProperty;
                }
                else if(tempProperty.IsTurtoial())
                {
                    turorialConfigs[tempProperty.Id] = tempProperty;
                }
            }
        }

        /// <summary>
        /// Records the sub chapters of Main rooms only, each sub chapter once per main chapter.
        /// Example: Main rows (1,1), (1,2) and (1,2) give 1 → [1, 2].
        /// </summary>
        private void InitMainChapterConnect(RoomTemplate roomTemplate)
        {
            if (roomTemplate.MyType != RoomType.Main)
            {
                return;
            }
            
            int mainChapter = roomTemplate.MainChapter;
            int subChapter = roomTemplate.SubChapter;
            if (myMainChapterConnect.ContainsKey(mainChapter))
            {
                if (!myMainChapterConnect[mainChapter].Contains(subChapter))
                {
                    myMainChapterConnect[mainChapter].Add(subChapter);
                }
            }
            else
            {
                myMainChapterConnect[mainChapter] = new List<int>(){subChapter};
            }
        }

        /// <summary>
        /// Returns the first Main room with SubChapter 1 in the given main chapter, or null when
        /// there is none.
        /// </summary>
        public RoomTemplate GetStartMap(int mainChapter)
        {
            foreach (var kv in myConfigs)
            {
                if (kv.Value.MainChapter == mainChapter && kv.Value.SubChapter == 1 && kv.Value.MyType == RoomType.Main)
                {
                    return kv.Value;
                } 
            }
            return null;
        }
        
        public List<int> GetAllSubChapters(int mainChapter)
        {
            var ret = new List<int>();
            // The indexer throws KeyNotFoundException when the main chapter has no Main rooms.
            var lst = myMainChapterConnect[mainChapter];
            // The ids are copied into a new list so that sorting does not reorder the stored list.
            foreach (var id in lst)
            {
                ret.Add(id);
            }

            ret.Sort((int a, int b) =>
            {
                return a.CompareTo(b);
            });
            return ret;
        }

        public List<int> GetAllMainChapters()
        {
            var ret = new List<int>();

            foreach (var kv in myMainChapterConnect)
            {
                ret.Add(kv.Key);
            }

            ret.Sort((int a, int b) =>
            {
                return a.CompareTo(b);
            });
            return ret;
        }

        /// <summary>
        /// Moves the pair to the next stage by adding 1 and does not jump to the next listed value.
        /// Example: sub chapters [1, 2, 3] and main chapters [1, 2]. (1, 2) becomes (1, 3), (1, 3)
        /// becomes (2, 1), and (2, 3) is left unchanged.
        /// </summary>
        public void CalCNextChapter(ref int mainChapter, ref int subChapter)
        {
            var allMainChapter = GetAllMainChapters();

            var allSubChapter = GetAllSubChapters(mainChapter);

            var index = allSubChapter.IndexOf(subChapter);
            
            // If subChapter is not in the list, IndexOf gives -1, which is never the last index,
            // so the sub chapter is still incremented.
            if (index != allSubChapter.Count - 1)
            {
                subChapter = subChapter + 1;
                return;
            }

            index = allMainChapter.IndexOf(mainChapter);

            if (index != allMainChapter.Count - 1)
            {
                mainChapter = mainChapter + 1;
                subChapter = 1;
                return;
            }
        }

        public RoomTemplate GetRoomTemplate(int id)
        {
            RoomTemplate ret = null;

            if (myConfigs.TryGetValue(id, out ret))
            {
                return ret;
            }

            return null;
        }

        /// <summary>
        /// A Main request must match the main chapter, the sub chapter and the type. An Ectype or
        /// Tutorial request matches any room of that type, but returns the room's name only when
        /// its Id equals the main player's current map id. If nothing qualifies, the result is an
        /// empty string.
        /// </summary>
        public string GetRoomName(int mainChapter, int subChapter, RoomType roomType)
        {
            foreach (var kv in myConfigs)
            {
                var v = kv.Value;
                var bRoomType = v.MainChapter == mainChapter &&
                                v.SubChapter == subChapter &&
                                v.MyType == roomType;

                //如果是副本，则只需要后面两项
                var bRoomType1 = roomType == RoomType.Ectype && v.MyType == roomType;
                var bRoomType2 = roomType == RoomType.Tutorial && v.MyType == roomType;
                
                if (bRoomType || bRoomType1 || bRoomType2)
                {
                    if (roomType == RoomType.Main)
                    {
                        return v.Name;
                    }
                    else
                    {
                        if (v.Id == Global.MainMeManager.MainPlayer.GetMapID())
                        {
                            return v.Name;
                        }
                    }
                }
            }

            return string.Empty;
        }
        
        /// <summary>
        /// Returns the first room that matches all three fields exactly, or null.
        /// </summary>
        public RoomTemplate GetRoomTemplate(int mainChapter, int subChapter, RoomType roomType)
        {
            foreach (var kv in myConfigs)
            {
                var v = kv.Value;
                var b = v.MainChapter == mainChapter &&
                        v.SubChapter == subChapter &&
                        v.MyType == roomType;

                if (b)
                {
                    return v;
                }
            }

            return null;
        }

        /// <summary>
        /// Each call builds a new list from the subset, in dictionary enumeration order.
        /// </summary>
        public List<RoomTemplate> GetAllEctype()
        {
            return ectypeConfigs != null ? ectypeConfigs.Values.ToList() : new List<RoomTemplate>();
        }

        public List<RoomTemplate> GetAllTutorial()
        {
            return turorialConfigs != null ? turorialConfigs.Values.ToList() : new List<RoomTemplate>();
        }
    }
}
