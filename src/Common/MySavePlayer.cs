/*
 * Snapshot of a player's progress and collections for persistence. Scalar fields such as chapters,
 * event ids, limits and timestamps are plain public fields and are not touched by Save or Read
 * here. Save clears each nested-record list and then refills it from the live Player, wrapping
 * every element with SaveVariable. Read rebuilds live objects from those records in this order:
 * combat flags, active roles, bag equipment, bag items, backup roles, route roles, route times and
 * guard roles. The myRouteTime dictionary is stored as two parallel lists, because each key and
 * its value share an index.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 账户和游戏角色关系
    /// 一个账户可以有多个游戏角色
    /// </summary>
    [System.Serializable]
    public class MySavePlayer : SaveBasicData
    {
        public int Id;
        public string UserName;
        public string AcountName;


        //当前所在的场景
        public RoomType MyRoomType;
        public int MyEventId;
        
        //已完成副本最大章节号
        public int MyCompletedMainChapter;
        public int MyCompletedSubChapter;

        //当前通关的最大剧情副本章节号
        public int MainChapter = 1;
        public int SubChapter = 1;

        //已经完成的大章节ID类表
        public List<int> completedEvents = new List<int>();

        //战斗标志信息
        public List<MySaveCombatFlag> myCombatFlagsInfo = new List<MySaveCombatFlag>();
        //上阵角色信息
        public List<MySaveCharacter> myRolesInfo = new List<MySaveCharacter>();

        //背包装备
        public List<MySavePropertyData> myEquipInfo = new List<MySavePropertyData>();

        //背包道具
        public List<MySavePropertyData> myItemInfo = new List<MySavePropertyData>();

        //后备角色信息
        public List<MySaveCharacter> myBackupRolesInfo = new List<MySaveCharacter>();

        //活动角色信息
        public List<MySaveCharacter> myRouteInfo = new List<MySaveCharacter>();
        /// <summary>
        /// Entry i of myRouteTimeKeys and entry i of myRouteTimeValues together form one pair from
        /// Player.myRouteTime.
        /// </summary>
        public List<int> myRouteTimeKeys = new List<int>();
        public List<long> myRouteTimeValues = new List<long>();

        //压队角色信息
        public List<MySaveCharacter> myGuardRolesInfo = new List<MySaveCharacter>();

        //采药任务
        public int MyEscortEventId;
        public int MyMainToHomeCost;
        public int MyEscortToHomeCost;

        //当前的家园事件
        public int MyHomeEventId;

        //启航奖励已完成标记
        public List<int> completedGuide = new List<int>();
        //家园任务成就已完成标记
        public List<int> completedAchievement = new List<int>();
        //家园任务成就已领取的奖励
        public List<int> completedAchievementBonus = new List<int>();
        
        //角色创建的时间
        public long MyCreatedTime;

        //主界面引导相关
        public bool MyCompletedWenjuan1;
        public bool MyCompletedWenjuan2;
        
        public int MyNewMainChapter;
        public int MyNewSubChapter;

        //教程副本试炼场剩余次数
        public int MyTutorialLimit;
        
        //新手副本剩余次数
        public int MyEctypeLimit;
        
        //上次退出教程副本/新手副本的时间
        public long MyTutorialEctypeTime;

        public override void Save(MySerializable ob)
        {
            base.Save(ob);

            var var = ob as Player;
            
            // These lists are cleared so that saving the same record again replaces the old
            // snapshot rather than appending to it.
            myCombatFlagsInfo.Clear();
            myRolesInfo.Clear();
            myEquipInfo.Clear();
            myItemInfo.Clear();
            myBackupRolesInfo.Clear();
            myRouteInfo.Clear();
            myGuardRolesInfo.Clear();
            
            foreach (var t in var.combatFlags)
            {
                myCombatFlagsInfo.Add(SaveVariable<MySaveCombatFlag>(t));
            }

            foreach (var t in var.myRoles)
            {
                myRolesInfo.Add(SaveVariable<MySaveCharacter>(t));
            }

            foreach (var t in var.myEquipList)
            {
                myEquipInfo.Add(SaveVariable<MySavePropertyData>(t));
            }

            foreach (var t in var.myItemList)
            {
                myItemInfo.Add(SaveVariable<MySavePropertyData>(t));
            }

            foreach (var t in var.myBackupRoles)
            {
                myBackupRolesInfo.Add(SaveVariable<MySaveCharacter>(t));
            }

            foreach (var t in var.myRouteRoles)
            {
                myRouteInfo.Add(SaveVariable<MySaveCharacter>(t));
            }

            // Both route-time lists are filled in the same loop, which keeps every key and its
            // value at the same index.
            myRouteTimeKeys.Clear();
            myRouteTimeValues.Clear();
            foreach (var kv in var.myRouteTime)
            {
                myRouteTimeKeys.Add(kv.Key);
                myRouteTimeValues.Add(kv.Value);
            }

            foreach (var v in var.myGuardRoles)
            {
                myGuardRolesInfo.Add(SaveVariable<MySaveCharacter>(v));
            }
        }

        public override void Read(MySerializable ob)
        {
            base.Read(ob);
            var v = ob as Player;
            
            // Only these three Player lists are emptied first. Combat flags, backup, route and
            // guard roles, and route times are appended to whatever the Player already holds.
            v.myRoles.Clear();
            v.myEquipList.Clear();
            v.myItemList.Clear();
            
            foreach (var t in myCombatFlagsInfo)
            {
                ClientLogic.CombatFlag combatFlag = ReadCombatFlag(v, t);
                v.combatFlags.Add(combatFlag);
            }
            
            foreach (var t in myRolesInfo)
            {
                var role = ReadCharacterEntity(v, t);
                v.myRoles.Add(role);
            }
            
            foreach (var t in myEquipInfo)
            {
                // Bag equipment is rebuilt with a null role, then cast to Equip and given Init
                // before it is added.
                var equip = ReadPropertyEntity(null, t) as ClientLogic.Equip;
                equip.Init();
                v.myEquipList.Add(equip);
            }
            
            foreach (var t in myItemInfo)
            {
                // Items follow the same path as equipment, except that the entity is cast to Item.
                var item = ReadPropertyEntity(null, t) as ClientLogic.Item;
                item.Init();
                v.myItemList.Add(item);
            }
            
            foreach (var t in myBackupRolesInfo)
            {
                var role = ReadCharacterEntity(v, t);
                v.myBackupRoles.Add(role);
            }
            
            // i tracks the position in myRouteTimeKeys so that the matching value is read from
            // myRouteTimeValues. It advances only in the route-time loop.
            int i = 0;
            foreach (var t in myRouteInfo)
            {
                var route = ReadCharacterEntity(v, t);
                v.myRouteRoles.Add(route);
            }
            
            foreach (var t in myRouteTimeKeys)
            {
                // If the keys repeat, Dictionary.Add throws on the second occurrence.
                v.myRouteTime.Add(t, myRouteTimeValues[i]);
                i++;
            }

            foreach (var t in myGuardRolesInfo)
            {
                var guardRole = ReadCharacterEntity(v, t);
                v.myGuardRoles.Add(guardRole);
            }
        }
    }
}
