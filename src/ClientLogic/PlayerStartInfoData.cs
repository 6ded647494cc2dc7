/*
 * Lists the starting team ids, the backup team ids, and the equipment and item stacks as class id
 * plus count. Each list starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace ClientLogic
{
    /// <summary>
    /// 新玩家的初始数据（player_start_json.txt）
    /// </summary>
    [Serializable]
    public class PlayerStartInfoData
    {
        [Serializable]
        public class StartProperty
        {
            public int ClassId;
            public int Count;
        }

        public List<int> player_team = new List<int>();
        public List<int> player_backupTeam = new List<int>();
        public List<StartProperty> equipList = new List<StartProperty>();
        public List<StartProperty> itemList = new List<StartProperty>();
    }
}
