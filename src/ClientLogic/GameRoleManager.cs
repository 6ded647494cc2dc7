/*
 * Tracks the roles in the current combat. RefreshGameRole maps each Role to its Unit from
 * CurCombat, and the query methods answer side, alive and destroyed questions from that grid while
 * MainPlayer.InCombat is true, returning a neutral answer otherwise. The map must be refreshed
 * after the grid is set, and CleanUp empties it on leaving. GenerateRole caches the player's own
 * Roles by RoleId, and HasSupport tests the chapter's support events against completed
 * prerequisite events.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.MyLinq;
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class GameRoleManager : Singleton<GameRoleManager>
    {
        //他当前的战斗
        public CellGrid CurCombat = null;

        public bool CurChapterHasSupport;
        /// <summary>
        /// Read only by HasSupport when CurChapterHasSupport is true, so it must be non-null then.
        /// </summary>
        public List<int> SupportEventIds;

        //数据持有
        public Dictionary<Int32, Role> myRoleInfo = new Dictionary<int, Role>();

        public Dictionary<Role, Unit> combatRoleDic = new Dictionary<Role, Unit>();

        public void Init()
        {
        }

        public bool HasSupport()
        {
            if (!CurChapterHasSupport) return false;
            
            foreach (var id in SupportEventIds)
            {
                List<int> preposelist;
                // An id with no entry leaves the list null, which CheckEventOpen treats as open,
                // so that id alone makes HasSupport true.
                Global.MainMeManager.Player.myPreposeDic.TryGetValue(id, out preposelist);
                if (CheckEventOpen(preposelist))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True for a null or empty list, or when every listed event is completed; false at the
        /// first one that is not.
        /// </summary>
        private static bool CheckEventOpen(List<int> preposelist)
        {
            if(preposelist != null)
            {
                foreach(var item in preposelist)
                {
                    if (!Global.MainMeManager.Player.IsCompletedEvent(item))
                    {
                        return false;
                    }
                }
                return true;
            }
            return true;
        }

        public void RefreshGameRole()
        {
            // Rebuilt from scratch on each call; a Role appearing twice in AllUnits keeps its last
            // Unit.
            combatRoleDic.Clear();

            foreach (var unit in CurCombat.AllUnits)
            {
                combatRoleDic[unit.Role] = unit;
            }
        }

        public List<Role> GetAllRole(Role role)
        {
            if (!Global.MainMeManager.MainPlayer.InCombat)
            {
                var list = new List<Role>();
                list.Add(role);
                return list;
            }
            return CurCombat.AllUnits.MyLinqToList(u => u.Role);
        }
        
        public bool IsFriend(Role role1, Role role2)
        {
            if (!Global.MainMeManager.MainPlayer.InCombat)
            {
                return false;
            }

            // A role not in combatRoleDic makes both IsFriend and IsEnemy return false.
            if (!combatRoleDic.ContainsKey(role1) || !combatRoleDic.ContainsKey(role2)) return false;
            return combatRoleDic[role1].CommanderNumber ==  combatRoleDic[role2].CommanderNumber;
        }

        public bool IsEnemy(Role role1, Role role2)
        {
            if (!Global.MainMeManager.MainPlayer.InCombat)
            {
                return false;
            }

            if (!combatRoleDic.ContainsKey(role1) || !combatRoleDic.ContainsKey(role2)) return false;
            return combatRoleDic[role1].CommanderNumber != combatRoleDic[role2].CommanderNumber;
        }
        public int GetAliveFriendUnitCount(Role role)
        {
            if (!Global.MainMeManager.MainPlayer.InCombat)
            {
                return 0;
            }

            // Uses the Role's Commander field, not combatRoleDic, to pick the side.
            return CurCombat.Units.MyLinqWhreeCount(u => u.CommanderNumber == role.Commander);
        }

        public int GetDeadFriendUnitCount(Role role)
        {
            if (!Global.MainMeManager.MainPlayer.InCombat)
            {
                return 0;
            }

            // Counts the role's side among DestoryUnits rather than Units.
            return CurCombat.DestoryUnits.MyLinqWhreeCount(u => u.CommanderNumber == role.Commander);
        }

        public int GetEnemyExceedFriendCount(Role role)
        {
            if (!Global.MainMeManager.MainPlayer.InCombat)
            {
                return 0;
            }

            // Example: 6 units with 4 on the role's side give 2 enemies, and max(2 - 4, 0) = 0.
            var myUnitNum = CurCombat.Units.MyLinqWhreeCount(u => u.CommanderNumber == role.Commander);
            var enemyUnitNum = CurCombat.Units.Count - myUnitNum;
            return Math.Max(enemyUnitNum - myUnitNum, 0);
        }
        
        /// <summary>
        /// 打包获取全部存活的船只. 参考玩家角色
        /// </summary>
        /// <param name="role">玩家角色</param>
        /// <returns>包括玩家角色的所有</returns>
        public List<Role> GetAllAliveRole(Role role)
        {
            // Outside combat the given role is returned alone. In combat the argument is ignored
            // and every Role in Units is returned.
            if (!Global.MainMeManager.MainPlayer.InCombat)
            {
                var list = new List<Role>();
                list.Add(role);
                return list;
            }
            return CurCombat.Units.MyLinqToList(u => u.Role);
        }
        
        /// <summary>
        /// 退出战场，战斗数据清除
        /// </summary>
        public void CleanUp()
        {
            combatRoleDic.Clear();
        }

        /// <summary>
        /// Enemies get a new Role on each call. Own roles are looked up by RoleId first and added
        /// only on a miss, so Add never sees a duplicate key.
        /// </summary>
        public Role GenerateRole(bool enemy, RoleCreateInfo info)
        {
            Role role;
            if (enemy)
            {
                role =new Role(info);
                return role;
            }
            else
            {
                if (myRoleInfo.TryGetValue(info.RoleId, out role))
                {
                    return role;
                }
                
                role = new Role(info);
                myRoleInfo.Add(info.RoleId, role);
	            return role;
            }
        }
    } 
}
