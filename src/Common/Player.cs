/*
 * Holds one player's persistent state and the operations that change it: crew lists for main,
 * escort, backup and route roles, equipment and item stacks, completed events, chapter flags,
 * guides and achievements. Init either builds a new player from the start data or reads a save
 * into this instance, then sorts the crew lists. Baggage changes go through PlacePropertyToBaggage
 * and CostItem, which merge or remove stacks and raise OnItemUpdated. Role moves raise
 * OnRoleUpdated. Map moves find a water path over a cached cell graph with A* search, then charge
 * the crew's summed fuel cost per path cell. Gains and spends of selected resources and roles are
 * reported to TalkingData, keyed by class id and source.
 */
using ClientLogic;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Common
{
	/// <summary>
	/// 玩家
	/// </summary>
	public class Player : MySerializable
	{
		public Player()
		{
		}

		public int Connection = -1;

		public int Id;
		/// <summary>
		/// 显示玩家名称
		/// </summary>
		public string UserName;
		/// <summary>
		/// 账号
		/// </summary>
		public string AcountName;
		/// <summary>
		/// 是否战斗中，其它位置通知过来
		/// </summary>
		public bool InCombat = false;
		/// <summary>
		/// 战斗所属主章节
		/// </summary>
		public int MainChapter;
		/// <summary>
		/// 战斗所属子章节
		/// </summary>
		public int SubChapter;
		/// <summary>
		/// 在地图位置，查看章节战役地点
		/// </summary>
		public RoomType MyRoomType;
		/// <summary>
		/// 主舰单位
		/// </summary>
		public MyShipsNode MyShipsNode;
		/// <summary>
		/// 护送舰单位
		/// </summary>
		public MyShipsNode MyShipsEscortNode;
		/// <summary>
		/// 主舰事件id
		/// </summary>
		public int MyEventId;
		/// <summary>
		/// 护送舰事件id
		/// </summary>
		public int MyEscortEventId;
		/// <summary>
		/// 基地事件id
		/// </summary>
		public int MyHomeEventId;
		/// <summary>
		/// Multiplied by the summed FuelCost of the main crew in ShipToHome to give the charge for
		/// going straight home. The next field does the same for the escort crew.
		/// </summary>
		public int MyMainToHomeCost;
		public int MyEscortToHomeCost;
		/// <summary>
		/// 副本
		/// </summary>
		public int MyEctypeId;
		/// <summary>
		/// Reset to 0 together with MyTutorialLimit in Init when the saved MyTutorialEctypeTime
		/// falls on a different day-of-month than the current time.
		/// </summary>
		public int MyEctypeLimit;
		/// <summary>
		/// 教程
		/// </summary>
		public int MyTutorialId;
		public int MyTutorialLimit;
		/// <summary>
		/// Stored as DateTime ticks. Init rebuilds a DateTime from it and overwrites it with the
		/// current ticks when the day changes.
		/// </summary>
		public long MyTutorialEctypeTime;
		/// <summary>
		/// 已完成的章节
		/// </summary>
		public int MyCompletedMainChapter;
		/// <summary>
		/// Paired with MyCompletedMainChapter. HasNewRoute unlocks a route when the main chapter is
		/// past the route's, or is equal and this sub chapter is at least the route's.
		/// GetCanBuyMainChapter reads only the main number.
		/// </summary>
		public int MyCompletedSubChapter;

		/// <summary>
		/// Selects which crew GetEnterCombatRoles returns and which event id GetMapID reports in
		/// battle. All means both crews.
		/// </summary>
		public TeamType myTeamType;

		/// <summary>
		/// 玩家创建时间
		/// </summary>
		public long MyCreatedTime;

		/// <summary>
		/// 问卷
		/// </summary>
		public bool MyCompletedWenjuan1;
		public bool MyCompletedWenjuan2;

		/// <summary>
		/// 关联视图
		/// </summary>
		public ClientLogic.EventNode eventNodeHome;

		public CombatUIType combatUIType;
		public bool IsChapterRole;
		/// <summary>
		/// HasNewChapter is true while either this or MyNewSubChapter is non-zero.
		/// </summary>
		public int MyNewMainChapter;
		public int MyNewSubChapter;

		public Dictionary<int, List<int>> myConnectDic = new Dictionary<int, List<int>>();
		public Dictionary<int, List<int>> myPreposeDic = new Dictionary<int, List<int>>();
		public Dictionary<int, Cell> myCellDic = new Dictionary<int, Cell>();

		/// <summary>
		/// Kept in insertion order, because CurrentChapterCompleted checks only the last id added.
		/// AddCompletedEvent keeps ids unique. ClearCompletedEvent replaces the list with a new
		/// one, so references to the old list are not updated.
		/// </summary>
		public List<int> completedEvents = new List<int>();

		/// <summary>
		/// 章节标记
		/// </summary>
		public List<ClientLogic.CombatFlag> combatFlags = new List<ClientLogic.CombatFlag>();

		/// <summary>
		/// 主力舰
		/// </summary>
		public List<ClientLogic.Role> myRoles = new List<ClientLogic.Role>();
		/// <summary>
		/// 护送舰
		/// </summary>
		public List<ClientLogic.Role> myGuardRoles = new List<ClientLogic.Role>();
		/// <summary>
		/// 装备库
		/// </summary>
		public List<ClientLogic.Equip> myEquipList = new List<ClientLogic.Equip>();
		/// <summary>
		/// 资源库
		/// </summary>
		public List<ClientLogic.Item> myItemList = new List<ClientLogic.Item>();
		/// <summary>
		/// 后备
		/// </summary>
		public List<ClientLogic.Role> myBackupRoles = new List<ClientLogic.Role>();
		/// <summary>
		/// 航路
		/// </summary>
		public List<ClientLogic.Role> myRouteRoles = new List<ClientLogic.Role>();

		/// <summary>
		/// 航路领取时间
		/// </summary>
		public Dictionary<int, long> myRouteTime = new Dictionary<int, long>();

		public bool IsShopRole = true;
		/// <summary>
		/// Limit used by RoleActive for each active crew and by RoleRoute for each route.
		/// </summary>
		private int maxRoleCount = 6;
		/// <summary>
		/// Used only by AddRoleToBaggage. A role that arrives when its crew already has this many
		/// goes to the backup list instead.
		/// </summary>
		private int maxCombatRoleCount = 6;

		/// <summary>
		/// Guide class ids, kept unique by addCompletedGuide. isCompletedGroupGuide looks each one
		/// up to match it by group.
		/// </summary>
		public List<int> completedGuide = new List<int>();

		public void Init()
		{
			// Looks up the save by the account name stored in PlayerPrefs. With no save, a new
			// player is built from PlayerStartInfo; otherwise the save is read into this instance.
			var acountName = PlayerPrefs.GetString("AcountName");
			MySavePlayer tmpPlayer = MyGameSaveD.Instance.GetMySaveCharacter(acountName);

			if (tmpPlayer == null)
			{
				var Player_team = Singleton<DataManager>.getInstance().PlayerStartInfo.player_team;
				// Start roles go through AddRoleToBaggage, so any team entries beyond the crew cap
				// of six spill into backup.
				foreach (var role in Player_team)
				{
					// role_id 
					var tmpRole = Singleton<CombatInfoManager>.getInstance().GenerateRole(false, new RoleCreateInfo(role.ToString(), 1, 0));
					tmpRole.myPlayer = this;
					AddRoleToBaggage(tmpRole);
				}

				var equipList = Singleton<DataManager>.getInstance().PlayerStartInfo.equipList;
				// Start equipment and items are appended as given, one entity per entry, without
				// the merging that PlacePropertyToBaggage does.
				foreach (var equipInfo in equipList)
				{
					var equip = PropertyD.Instance.CreatePropertyEntity<Equip>(equipInfo.ClassId);
					equip.Amount = equipInfo.Count;
					equip.Init();

					myEquipList.Add(equip);
				}

				var itemList = Singleton<DataManager>.getInstance().PlayerStartInfo.itemList;
				foreach (var itemInfo in itemList)
				{
					var item = PropertyD.Instance.CreatePropertyEntity<Item>(itemInfo.ClassId);
					item.Amount = itemInfo.Count;
					item.Init();

					myItemList.Add(item);
				}

				var backupTeam = Singleton<DataManager>.getInstance().PlayerStartInfo.player_backupTeam;
				// Start backup roles skip the crew caps and go straight into myBackupRoles.
				foreach (var item in backupTeam)
				{
					var tmpRole = Singleton<CombatInfoManager>.getInstance().GenerateRole(false, new RoleCreateInfo(item.ToString(), 1, 0));
					tmpRole.myPlayer = this;
					myBackupRoles.Add(tmpRole);
				}

				MyCreatedTime = TimeManager.Instance.GetSystemTime();
			}
			else
			{
				// Read fills this instance's fields from the save. The daily check and pathRole
				// then work on the loaded values.
				MyGameSaveD.Instance.Read<Player>(this, tmpPlayer);
				DateTime tmpDay = new DateTime(MyTutorialEctypeTime);
				DateTime nowDay = UIUtils.GetUrlTime();
				// Only the day-of-month is compared. A stored time on the 5th and a current time
				// on the 6th reset the tutorial and ectype counters, and the stored time moves to
				// now.
				if (tmpDay.Day != nowDay.Day)
				{
					MyTutorialEctypeTime = nowDay.Ticks;
					MyTutorialLimit = 0;
					MyEctypeLimit = 0;
				}

				// Moves roles whose TeamType does not fit their crew list into backup, so both
				// crew lists are consistent after loading.
				pathRole();
			}

			// Always cleared, for new and loaded players alike, so a loaded player never starts in
			// combat.
			InCombat = false;
		}

		/// <summary>
		/// 装备
		/// </summary>
		/// <param name="role"></param>
		/// <param name="equip"></param>
		public void DoEquip(ClientLogic.Role role, Equip equip, int index)
		{
			// Both checks must pass before anything changes. An equip that is not a stack in
			// myEquipList is ignored.
			if (!role.CanEquip(equip, index))
			{
				return;
			}
			if (!myEquipList.Contains(equip))
			{
				return;
			}
			// The slot is emptied first so its old equipment returns to the baggage. If the old
			// equipment is the same class, it can merge into this very stack before the deduction
			// below.
			UnEquip(role, index);

			// The slot's required count is taken from the stack: a stack of 5 with equipNums 2
			// keeps 3, and a stack of 2 drops to 0 and is removed and destroyed. The role then
			// receives the class id and the count, not the entity itself.
			int amount = role.equipNums[index];
			equip.Amount -= amount;
			if (equip.Amount <= 0)
			{
				myEquipList.Remove(equip);
				equip.OnDestroy();
			}
			role.AddEquipment(equip.ClassId.ToString(), amount, index);
		}
		/// <summary>
		/// 卸下装备
		/// </summary>
		/// <param name="role"></param>
		/// <param name="index"></param>
		public void UnEquip(ClientLogic.Role role, int index)
		{
			// An empty slot makes this a no-op. Otherwise the slot's Equip goes back to the
			// baggage, where it merges into a matching stack or becomes a new one, and the slot is
			// cleared afterwards.
			var equipments = role.myEquipMents;
            EquipMent equipMent;
            if (!equipments.TryGetValue(index, out equipMent))
            {
                return;
            }
			PlacePropertyToBaggage(equipMent.Equip);

			role.RemoveEquipment(index);
		}

		public event Action OnItemUpdated;
		/// <summary>
		/// 将装备和资源 放入背包中
		/// </summary>
		/// <param name="propertyEntity"></param>
		public void PlacePropertyToBaggage(PropertyEntity propertyEntity)
		{
			// The incoming entity never enters the lists itself. It is either added onto the first
			// stack that CanCombined accepts or copied into a newly created entity of its class,
			// and in both cases it is destroyed. Entities that are neither equip nor item are left
			// untouched and no event fires.
			if (propertyEntity.IsEquip)
			{
				foreach (var item in myEquipList)
				{
					if (PropertyD.Instance.CanCombined(item, propertyEntity))
					{
						item.Amount += propertyEntity.Amount;
						propertyEntity.OnDestroy();
						OnItemUpdated?.SafeInvokeEx();
						return;
					}
				}

				// A new entity is created and initialised, so the stored stack belongs to the
				// baggage and not to the caller.
				var equip = PropertyD.Instance.CreatePropertyEntity<Equip>(propertyEntity.ClassId);
				equip.Amount = propertyEntity.Amount;
				equip.Init();

				propertyEntity.OnDestroy();

				myEquipList.Add(equip);
				OnItemUpdated?.SafeInvokeEx();
			}
			else if (propertyEntity.IsItem)
			{
				foreach (var item in myItemList)
				{
					if (PropertyD.Instance.CanCombined(item, propertyEntity))
					{
						item.Amount += propertyEntity.Amount;
						propertyEntity.OnDestroy();
						OnItemUpdated?.SafeInvokeEx();
						return;
					}
				}

				var item1 = PropertyD.Instance.CreatePropertyEntity<Item>(propertyEntity.ClassId);
				item1.Amount = propertyEntity.Amount;
				item1.Init();

				propertyEntity.OnDestroy();

				myItemList.Add(item1);
				OnItemUpdated?.SafeInvokeEx();
			}
		}

		public List<Equip> GetEquipListByType(int type)
		{
			// Returns a new list of the held stacks whose Type matches, in baggage order. The list
			// is empty if none match.
			List<Equip> list = new List<Equip>();
			foreach (var item in myEquipList)
			{
				if (item.Type == type)
				{
					list.Add(item);
				}
			}

			return list;
		}

		public int GetPropertyAmount(int classId)
		{
			// PropertyD decides which list to search. The amount of the first stack with this
			// class id is returned, or 0 when nothing matches or the id is neither an item nor an
			// equip.
			if (PropertyD.Instance.IsItem(classId))
			{
				foreach (var item in myItemList)
				{
					if (item.ClassId == classId)
					{
						return item.Amount;
					}
				}
			}
			else if (PropertyD.Instance.IsEquip(classId))
			{
				foreach (var item in myEquipList)
				{
					if (item.ClassId == classId)
					{
						return item.Amount;
					}
				}
			}
			return 0;
		}

		public string GetPropertyAmountDesc(int classId)
		{
			// Formatting of the count is left to CommonUtils.ItemAmountRule.
			var amount = GetPropertyAmount(classId);
			return CommonUtils.ItemAmountRule(amount);
		}

		/// <summary>
		/// 消耗
		/// </summary>
		/// <param name="classId"></param>
		/// <param name="amount"></param>
		/// <param name="itemCostSource"></param>
		public void CostItem(int classId, int amount, ItemCostSource itemCostSource)
		{
			// Only the first stack with this class id is charged. With no such stack the call does
			// nothing, and no event or analytics are sent.
			Item item = null;
			foreach (var tmpitem in myItemList)
			{
				if (tmpitem.ClassId == classId)
				{
					item = tmpitem;
					break;
				}
			}
			if (item == null)
			{
				return;
			}

			// A stack that reaches 0 or below is removed and destroyed. A charge of 50 against 30
			// leaves no stack, and GetPropertyAmount then returns 0.
			item.Amount -= amount;
			if (item.Amount <= 0)
			{
				myItemList.Remove(item);
				item.OnDestroy();
			}
			OnItemUpdated?.SafeInvokeEx();

			// Usage analytics are sent only for these resource ids. They are sent once under the
			// given source and once more under TOTAL, unless the source is already TOTAL, so the
			// total is not counted twice.
			if (classId == PropertyD.RESOURCE_1 || classId == PropertyD.RESOURCE_3 || classId == PropertyD.RESOURCE_4
				|| classId == PropertyD.RESOURCE_5 || classId == PropertyD.RESOURCE_6)
			{
				OnUse(classId, itemCostSource, amount);
				if (itemCostSource != ItemCostSource.TOTAL)
				{
					OnUse(classId, ItemCostSource.TOTAL, amount);
				}
			}
		}

		/// <summary>
		/// 是否可以移动
		/// </summary>
		/// <param name="shipNode"></param>
		/// <param name="eventNode"></param>
		/// <returns></returns>
		public bool CanMoveTo(MyShipsNode shipNode, EventNode eventNode)
		{
			// The move is rejected while either ship is moving, when the target node refuses, or
			// when the moving crew's Hp sums to 0. Any ship node other than MyShipsNode is treated
			// as the escort.
			if (IsMoving())
			{
				return false;
			}
			if (!eventNode.CanMoveTo())
			{
				return false;
			}
			if (shipNode == MyShipsNode)
			{
				if (IsAllDie(TeamType.Main))
				{
					return false;
				}
			}
			else
			{
				if (IsAllDie(TeamType.Escort))
				{
					return false;
				}
			}

			Cell startCell = shipNode.myCell;
			Cell endCell = eventNode.myCell;
			// Staying in place and heading to the home event are allowed without any path or fuel
			// check.
			if (startCell == endCell)
			{
				return true;
			}

			var template = EventD.Instance.GetEventTemplate(eventNode.myEventId);
			if (template.MyType == EventType.EventHome)
			{
				return true;
			}

			// Paths run only through water cells. An empty result means the target cannot be
			// reached.
			List<Cell> list = GuiManager.Instance.cellGrid.moveTypeCells[MoveType.Water];
			List<Cell> result = FindPath(list, startCell, endCell);
			int resultLength = result.Count;
			if (resultLength <= 0)
			{
				return false;
			}

			var roles = shipNode == MyShipsNode ? myRoles : myGuardRoles;
			// Fuel needed is the crew's summed FuelCost times the number of path cells. Roles
			// costing 2, 3 and 5 over a 4-cell path need 40, which is compared with the held
			// amount of item class 3, the item MoveTo charges.
			if (CalcFuelCost(roles) * resultLength > GetPropertyAmount(Const.OIL_CLASS_ID))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 移动中
		/// </summary>
		/// <returns></returns>
		public bool IsMoving()
		{
			// A null ship node counts as not moving. Either ship moving blocks CanMoveTo for both
			// ships.
			if (MyShipsNode != null && MyShipsNode.isMoving)
			{
				return true;
			}
			if (MyShipsEscortNode != null && MyShipsEscortNode.isMoving)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Static, so one pathfinder instance serves every Player.
		/// </summary>
		static IPathfinding _pathfinder = new AStarPathfinding();

		/// <summary>
		/// 寻路
		/// </summary>
		/// <returns></returns>
		public List<Cell> FindPath(List<Cell> cells, Cell start, Cell destination)
		{
			// The edge map is rebuilt by GetGraphEdges from the cells as they are now, and the A*
			// search walks it from start to destination.
			var nodes = GetGraphEdges(cells, start);
			List<Cell> list = _pathfinder.FindPath(nodes, start, destination);

			return list;
		}

		/// <summary>
		/// Adjacency map, rebuilt for each search. Each traversable cell, plus the start cell, maps
		/// each of its traversable neighbours to that neighbour's MovementCost.
		/// </summary>
		public Dictionary<Cell, Dictionary<Cell, int>> cellCostDic = new Dictionary<Cell, Dictionary<Cell, int>>();
		protected virtual Dictionary<Cell, Dictionary<Cell, int>> GetGraphEdges(List<Cell> cells, Cell start)
		{
			cellCostDic.Clear();

			List<Cell> neighbours;
			foreach (Cell cell in cells)
			{
				// Neighbours are filtered to traversable cells, so no edge leads into a taken cell
				// or a land cell.
				neighbours = cell.GetNeighbours(cells).FindAll(IsCellTraversable);

				// The start cell always gets outgoing edges, even when it is itself taken or land,
				// so the search can leave it.
				if (IsCellTraversable(cell) || cell.Equals(start))
				{
					cellCostDic[cell] = new Dictionary<Cell, int>();
					foreach (Cell neighbour in neighbours)
					{
						cellCostDic[cell][neighbour] = neighbour.MovementCost;
					}
				}
			}
			return cellCostDic;
		}

		private bool IsCellTraversable(Cell cell)
		{
			// A cell can be entered when it is not taken and its BattleHexagon ground type is not
			// Land.
			return !cell.IsTaken && !((cell as BattleHexagon).GroundType == GroundType.Land);
		}

		public void MoveToByTeamType(TeamType teamType, EventNode eventNode)
		{
			// All moves the main ship first and then the escort to the same node. Team types not
			// listed here do nothing.
			if (teamType == TeamType.Main)
			{
				MoveTo(MyShipsNode, eventNode);
			}
			else if (teamType == TeamType.Escort)
			{
				MoveTo(MyShipsEscortNode, eventNode);
			}
			else if (teamType == TeamType.All)
			{
				MoveTo(MyShipsNode, eventNode);
				MoveTo(MyShipsEscortNode, eventNode);
			}
		}

		/// <summary>
		/// 移动
		/// </summary>
		/// <param name="shipNode"></param>
		/// <param name="eventNode"></param>
		public void MoveTo(MyShipsNode shipNode, EventNode eventNode)
		{
			Cell startCell = shipNode.myCell;
			Cell endCell = eventNode.myCell;

			// If the ship is already at the target, it is handed an empty path with the node and
			// no fuel is charged.
			if (startCell == endCell)
			{
				shipNode.MoveTo(new List<Cell>(), eventNode);
				return;
			}

			List<Cell> list = GuiManager.Instance.cellGrid.moveTypeCells[MoveType.Water];

			// If no path is found, the method returns silently with no movement and no charge.
			List<Cell> pathList = FindPath(list, startCell, endCell);
			int length = pathList.Count;
			if (length <= 0)
			{
				return;
			}

			// Movement starts before the charge. The cost is path cells times crew FuelCost: 10
			// per cell over 4 cells costs 40. It is shown in a notice and taken from item class 3
			// under MOVE.
			shipNode.MoveTo(pathList, eventNode);

			var roles = shipNode == MyShipsNode ? myRoles : myGuardRoles;

			int cost = CalcFuelCost(roles) * length;

			SystemNotify.ShowNotify($"油耗{cost}", 3f);
			CostItem(Const.OIL_CLASS_ID, cost, ItemCostSource.MOVE);
		}

		/// <summary>
		/// 计算油量
		/// </summary>
		/// <param name="shipNode"></param>
		/// <param name="eventNode"></param>
		/// <returns></returns>
		public int CalcMoveFuelCost(MyShipsNode shipNode, EventNode eventNode)
		{
			// Uses the same formula as MoveTo without moving or charging. The result is 0 when the
			// ship is already on the node or no path exists.
			int length = CalcMoveCount(shipNode, eventNode);
			var roles = shipNode == MyShipsNode ? myRoles : myGuardRoles;

			int cost = CalcFuelCost(roles) * length;

			return cost;
		}

		/// <summary>
		/// 计算移动次数
		/// </summary>
		/// <param name="shipNode"></param>
		/// <param name="eventNode"></param>
		/// <returns></returns>
		public int CalcMoveCount(MyShipsNode shipNode, EventNode eventNode)
		{
			Cell startCell = shipNode.myCell;
			Cell endCell = eventNode.myCell;

			// Returns 0 for the same cell. Otherwise it returns the path length, which is also 0
			// when no path exists.
			if (startCell == endCell)
			{
				return 0;
			}

			List<Cell> list = GuiManager.Instance.cellGrid.moveTypeCells[MoveType.Water];

			List<Cell> pathList = FindPath(list, startCell, endCell);
			int length = pathList.Count;

			return length;
		}

		public int CalcFuelCost(List<Role> list)
		{
			// Sums FuelCost over the list. An empty crew costs 0, so its moves are free.
			int cost = 0;
			foreach (var role in list)
			{
				cost += role.FuelCost;
			}
			return cost;
		}

		public void FireEventUpdated()
		{
			// Raises OnEventUpdated for listeners. ResetChapter calls it last, after repositioning
			// the ships.
			OnEventUpdated?.SafeInvokeEx();
		}

		public void AddCompletedEvent(int eventId)
		{
			// A duplicate id returns at once, leaving the list and analytics untouched.
			if (completedEvents.Contains(eventId))
			{
				return;
			}

			OnMissionEventCompleted(eventId);

			completedEvents.Add(eventId);
		}

		/// <summary>
		/// 事件开始
		/// </summary>
		/// <param name="eventId"></param>
		public void OnMissionEventBeging(int eventId)
		{
			// Begin reports are skipped for events already completed. The mission name is event_
			// followed by the id, for example event_12.
			if (IsCompletedEvent(eventId))
			{
				return;
			}
			TalkingDataScript.OnMissionBegin($"event_{eventId}");
		}

		/// <summary>
		/// 事件完成
		/// </summary>
		/// <param name="eventId"></param>
		public void OnMissionEventCompleted(int eventId)
		{
			// Uses the same guard and naming as the begin report, but is sent as a completed
			// mission.
			if (IsCompletedEvent(eventId))
			{
				return;
			}
			TalkingDataScript.OnMissionCompleted($"event_{eventId}");
		}

		/// <summary>
		/// 事件失败
		/// </summary>
		/// <param name="eventId"></param>
		/// <param name="failedCause"></param>
		public void OnMissionEventFailed(int eventId, string failedCause)
		{
			// Failure is reported with the given cause unless the event is already completed.
			if (IsCompletedEvent(eventId))
			{
				return;
			}
			TalkingDataScript.OnMissionFailed($"event_{eventId}", failedCause);
		}

		/// <summary>
		/// 战斗开始
		/// </summary>
		/// <param name="battleId"></param>
		public void OnMissionBattleBeging(int battleId)
		{
			// Battle reports have no completion guard. Their names take the form battle_ followed
			// by the id.
			TalkingDataScript.OnMissionBegin($"battle_{battleId}");
		}

		/// <summary>
		/// 战斗结束
		/// </summary>
		/// <param name="battleId"></param>
		public void OnMissionBattleCompleted(int battleId)
		{
			TalkingDataScript.OnMissionCompleted($"battle_{battleId}");
		}

		/// <summary>
		/// 战斗失败
		/// </summary>
		/// <param name="battleId"></param>
		/// <param name="failedCause"></param>
		public void OnMissionBattleFailed(int battleId, string failedCause)
		{
			TalkingDataScript.OnMissionFailed($"battle_{battleId}", failedCause);
		}

		/// <summary>
		/// 购买
		/// </summary>
		/// <param name="classId"></param>
		/// <param name="itemNumber"></param>
		/// <param name="priceInVirtualCurrency"></param>
		public void OnPurchase(ItemGainSource itemGainSource, int classId, int itemNumber, double priceInVirtualCurrency = 0)
		{
			// The analytics item key joins the class id and the source name: class 5 gained
			// through BUY is logged as 5_BUY.
			string item = $"{classId}_{itemGainSource.ToString()}";
			TalkingDataScript.OnPurchase(item, itemNumber, priceInVirtualCurrency);
		}

		/// <summary>
		/// 消费
		/// </summary>
		/// <param name="classId"></param>
		/// <param name="amount"></param>
		public void OnUse(int classId, ItemCostSource itemCostSource, int itemNumber)
		{
			// The key is built the same way as in OnPurchase: class 3 used for MOVE becomes
			// 3_MOVE.
			string item = $"{classId}_{itemCostSource.ToString()}";
			TalkingDataScript.OnUse(item, itemNumber);
		}

		/// <summary>
		/// 是否血量都为空
		/// </summary>
		/// <param name="roles"></param>
		/// <returns></returns>
		public bool IsAllDie(TeamType teamType)
        {
			// A crew counts as all dead when its Hp sum is exactly 0, and an empty crew also sums
			// to 0. Team types other than Main and Escort return false.
			var sum = 0;
			if (teamType == TeamType.Main)
            {
                foreach (var role in myRoles)
                {
					sum += role.Hp;
                }
				return sum == 0;
			}
			else if(teamType == TeamType.Escort)
            {
				foreach (var role in myGuardRoles)
				{
					sum += role.Hp;
				}
				return sum == 0;
			}
			return false;
        }
		/// <summary>
		/// 清除已完成的事件
		/// </summary>
		public void ClearCompletedEvent()
		{
			// Keeps events whose template belongs to another chapter pair and drops those of the
			// current MainChapter and SubChapter. The remaining events keep their order.
			List<int> tempList = new List<int>();
			foreach (var eventId in completedEvents)
			{
				EventTemplate template = EventD.Instance.GetEventTemplate(eventId);
				if (template.MainChapter == MainChapter && template.SubChapter == SubChapter)
				{
					continue;
				}
				tempList.Add(eventId);
			}

			completedEvents = tempList;

		}

		/// <summary>
		/// 事件是否已经完成
		/// </summary>
		/// <param name="eventId"></param>
		/// <returns></returns>
		public bool IsCompletedEvent(int eventId)
		{
			return completedEvents.Contains(eventId);
		}

		/// <summary>
		/// 增加战斗标记
		/// </summary>
		/// <param name="chapter"></param>
		/// <param name="flag"></param>
		public void AddCombatFlag(int chapter, int flag)
		{
			// One CombatFlag is kept per chapter. An existing entry gains the flag unless it
			// already holds it; otherwise a new entry holding only this flag is appended.
			foreach (var combatFlag in combatFlags)
			{
				if (combatFlag.Chapter == chapter)
				{
					if (combatFlag.Flags.Contains(flag))
					{
						return;
					}
					combatFlag.Flags.Add(flag);
					return;
				}
			}

			CombatFlag tmpFlag = new CombatFlag();
			tmpFlag.Chapter = chapter;
			tmpFlag.Flags.Add(flag);
			combatFlags.Add(tmpFlag);
		}

		public void RemoveCombatFlag(int chapter, int flag)
		{
			// Removes the flag from the first entry of the chapter. A missing chapter or flag is a
			// no-op, and an entry left with no flags stays in the list.
			foreach (var combatFlag in combatFlags)
			{
				if (combatFlag.Chapter == chapter)
				{
					if (!combatFlag.Flags.Contains(flag))
					{
						return;
					}
					combatFlag.Flags.Remove(flag);
					return;
				}
			}
		}

		public void ClearCombatFlag()
        {
			// Empties the flags of the chapter that matches the MainChapter of
			// Global.MainMeManager.MainPlayer, and keeps the entry itself.
			foreach (var combatFlag in combatFlags)
			{
				if (combatFlag.Chapter == Global.MainMeManager.MainPlayer.MainChapter)
				{
					combatFlag.Flags.Clear();
					return;
				}
			}
		}

		public bool ExitCombatFlag(int chapter, int flag)
		{
			// True when any entry for the chapter holds the flag.
			foreach (var combatFlag in combatFlags)
			{
				if (combatFlag.Chapter == chapter && combatFlag.Flags.Contains(flag) && combatFlag.Flags.Contains(flag))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 取得进入战斗的成员
		/// </summary>
		/// <returns></returns>
		public List<ClientLogic.Role> GetEnterCombatRoles()
        {
			List<ClientLogic.Role> roles = null;
			// Main and Escort return the live crew list itself, so changes to the result change
			// the player. All returns a new combined list with the main crew first. None and any
			// other value give a new empty list.
			switch (myTeamType)
			{
				case TeamType.None:
					roles = new List<ClientLogic.Role>();
					break;
				case TeamType.All:
					roles = myRoles.Concat(myGuardRoles).ToList();
					break;
				case TeamType.Main:
					roles = myRoles;
					break;
				case TeamType.Escort:
					roles = myGuardRoles;
					break;
				default:
					roles = new List<ClientLogic.Role>();
					break;
			}
			return roles;
		}

		/// <summary>
		/// 将BonusData放入背包中
		/// </summary>
		/// <param name="bonusData"></param>
		/// <param name="itemGainSource"></param>
		public void BonusToBaggage(BonusD.BonusData bonusData, ItemGainSource itemGainSource)
		{
			// A null bonus is ignored. A role bonus creates a role with num passed into
			// RoleCreateInfo and places it through AddRoleToBaggage. Any other bonus becomes a
			// property entity with amount num and goes through PlacePropertyToBaggage.
			if (bonusData == null)
			{
				return;
			}

			var id = bonusData.id;
			var num = bonusData.num;

			if (bonusData.type == BonusType.RType || bonusData.type == BonusType.Role)
			{
				var role = Singleton<CombatInfoManager>.getInstance().GenerateRole(false, new RoleCreateInfo(id.ToString(), num, 0));
				role.myPlayer = this;
				AddRoleToBaggage(role);

				// Role gains are always logged, once under the given source and once under TOTAL.
				OnPurchase(itemGainSource, id, num);
				OnPurchase(ItemGainSource.TOTAL, id, num);
			}
			else
			{
				var propertyEntity = PropertyD.Instance.CreatePropertyEntity<PropertyEntity>(id);
				propertyEntity.Amount = bonusData.num;
				PlacePropertyToBaggage(propertyEntity);
				// Property gains are logged only for these resource ids, again twice: under the
				// source and under TOTAL.
				if (id == PropertyD.RESOURCE_1 || id == PropertyD.RESOURCE_3 || id == PropertyD.RESOURCE_4
					|| id == PropertyD.RESOURCE_5 || id == PropertyD.RESOURCE_6)
				{
					OnPurchase(itemGainSource, id, num);
					OnPurchase(ItemGainSource.TOTAL, id, num);
				}
			}
		}

		/// <summary>
		/// 将角色放入背包
		/// </summary>
		/// <param name="role"></param>
		public void AddRoleToBaggage(ClientLogic.Role role)
		{
			// Placement follows the role's TeamType: Main goes to myRoles and any other type goes
			// to myGuardRoles. A crew already at maxCombatRoleCount (6) sends the role to backup
			// instead, so a 7th main role lands in myBackupRoles.
			if (role.TeamType == TeamType.Main)
			{
				if (myRoles.Count >= maxCombatRoleCount)
				{
					myBackupRoles.Add(role);
				}
				else
				{
					myRoles.Add(role);
				}
			}
			else
			{
				if (myGuardRoles.Count >= maxCombatRoleCount)
				{
					myBackupRoles.Add(role);
				}
				else
				{
					myGuardRoles.Add(role);
				}
			}
		}

		/// <summary>
		/// 取得地图ID
		/// </summary>
		/// <returns></returns>
		public int GetMapID()
        {
			// In battle, the main event id is used for the Main and All teams and the escort event
			// id otherwise. Ectype and tutorial rooms return their own ids, and any other room
			// returns 0.
			if (MyRoomType == RoomType.Battle)
			{
				if (myTeamType == TeamType.Main || myTeamType == TeamType.All)
				{
					return MyEventId;
				}
				else
				{
					return MyEscortEventId;
				}
				
			}
			else if (MyRoomType == RoomType.Ectype)
			{
				return MyEctypeId;
			}
			else if (MyRoomType == RoomType.Tutorial)
			{
				return MyTutorialId;
			}
			return 0;
		}
		/// <summary>
		/// 上阵和后备交换
		/// </summary>
		/// <param name="role"></param>
		/// <param name="roleActiveType"></param>
		/// <returns></returns>
		public bool RoleActive(ClientLogic.Role role, RoleActiveType roleActiveType)
		{
			// Works as a toggle. A role in either crew goes to backup whatever roleActiveType
			// says. A backup role joins the chosen crew only if that crew has fewer than
			// maxRoleCount (6) roles. Roles found in no list, or an unknown type, return false.
			if (myRoles.Contains(role))
			{
				myRoles.Remove(role);
				myBackupRoles.Add(role);
			}
			else if (myGuardRoles.Contains(role))
			{
				myGuardRoles.Remove(role);				
				myBackupRoles.Add(role);
			}
			else if (myBackupRoles.Contains(role))
			{
				if (roleActiveType == RoleActiveType.Main)
                {
                    if (myRoles.Count >= maxRoleCount)
                    {
                        return false;
                    }
                    myBackupRoles.Remove(role);
                    myRoles.Add(role);
                }
				else if (roleActiveType == RoleActiveType.Guard)
                {
                    if (myGuardRoles.Count >= maxRoleCount)
                    {
                        return false;
                    }
                    myBackupRoles.Remove(role);
                    myGuardRoles.Add(role);
                }
                else
                {
					return false;
                }
			}
            else
            {
				return false;
            }

			// Listeners are notified only after a successful move.
			OnRoleUpdated?.SafeInvokeEx();
			return true;
		}

		/// <summary>
		/// 根据航路编号取得 航路上的角色
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public List<ClientLogic.Role> GetRouteRoleById(int id)
        {
			// Returns a new list of route roles whose routeId equals id. The list is empty when
			// the route has none.
			List<ClientLogic.Role> roleList = new List<ClientLogic.Role>();
			foreach (var role in myRouteRoles)
            {
				if (role.routeId == id)
                {
					roleList.Add(role);
				}
            }
			return roleList;
		}

		/// <summary>
		/// 根据航路编号取得 航路上的角色数量
		/// </summary>
		/// <param name="routeID"></param>
		/// <param name="typeId"></param>
		/// <returns></returns>
		public int GetRouteRoleCountById(int routeID, int typeId)
		{
            List<ClientLogic.Role> roleList = GetRouteRoleById(routeID);
			// -1 counts every role on the route. Any other value counts only roles whose role-type
			// template has that ClassID.
			if (typeId == -1)
            {
				return roleList.Count;
			}

			int count = 0;
			foreach(var role in roleList)
            {
				var roleType = RoleDataD.Instance.GetRoleTypeTemplate(role.Rtype);
				if (roleType.ClassID == typeId)
                {
					count++;
                }
            }

			return count;
        }

		/// <summary>
		/// 上阵和航路交换
		/// </summary>
		/// <param name="id"></param>
		/// <param name="role"></param>
		/// <returns></returns>
		public bool RoleRoute(int id, ClientLogic.Role role)
		{
			// Toggles between route and backup. A route role returns to backup with routeId set to
			// -1, and id is ignored. A backup role joins route id only if fewer than maxRoleCount
			// (6) roles already sail it. Crew roles must go through backup first and return false
			// here.
			if (myRouteRoles.Contains(role))
			{
				myRouteRoles.Remove(role);
				role.routeId = -1;

				myBackupRoles.Add(role);
			}
			else if (myBackupRoles.Contains(role))
			{
				var c = GetRouteRoleById(id).Count;
				if (c >= maxRoleCount)
				{
					return false;
				}
				role.routeId = id;

				myBackupRoles.Remove(role);
				myRouteRoles.Add(role);				
			}			
			else
			{
				return false;
			}

			OnRoleUpdated?.SafeInvokeEx();
			return true;
		}


		/// <summary>
		/// 购买
		/// </summary>
		/// <param name="classId"></param>
		public void BuyProperty(int classId)
		{
			// Only equipment classes are handled here. The price is charged in CREDIT, then one
			// unit is merged into the baggage. Non-equipment ids do nothing. CanBuyProperty does
			// the matching price check.
			if (PropertyD.Instance.IsEquip(classId))
			{
				var template = PropertyD.Instance.GetPropertyTemplate<EquipTemplate>(classId);
				CostItem(PropertyD.CREDIT, template.Price, ItemCostSource.BUY);
				Equip equip = PropertyD.Instance.CreatePropertyEntity<Equip>(classId);
				equip.Amount = 1;
				equip.Init();
				PlacePropertyToBaggage(equip);
			}
		}

		public bool CanBuyProperty(int classId)
		{
			// Compares the equipment price with the held CREDIT. Non-equipment ids always report
			// true.
			if (PropertyD.Instance.IsEquip(classId))
			{
				var template = PropertyD.Instance.GetPropertyTemplate<EquipTemplate>(classId);
				if (template.Price > GetPropertyAmount(PropertyD.CREDIT))
				{
					return false;
				}
			}

			return true;
		}

		public bool IsCompletedGuide(int classId)
		{
			return completedGuide.Contains(classId);
		}

		public void BuyRole(int classId)
		{
			// Charges the template price in CREDIT. The new role goes straight to backup without
			// crew placement, raises OnRoleUpdated and is logged under BUY and TOTAL.
			var template = RoleDataD.Instance.GetRoleTemplate(classId);
			CostItem(PropertyD.CREDIT, template.Price, ItemCostSource.BUY);

			var tmpRole = Singleton<CombatInfoManager>.getInstance().GenerateRole(false, new RoleCreateInfo(classId.ToString(), 1, 0));
			tmpRole.myPlayer = this;
			myBackupRoles.Add(tmpRole);

			OnRoleUpdated?.SafeInvokeEx();

			OnPurchase(ItemGainSource.BUY, classId, 1);
			OnPurchase(ItemGainSource.TOTAL, classId, 1);
		}

		public bool CanBuyRole(int classId)
		{
			// True when the held CREDIT is at least the template price, so an equal amount is
			// enough.
			var template = RoleDataD.Instance.GetRoleTemplate(classId);
			if (template.Price > GetPropertyAmount(PropertyD.CREDIT))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 可以使用手指移动
		/// </summary>
		/// <returns></returns>
		public bool CanMoveByUI()
		{
			// Map drag input is blocked while any of these views is open. MessageBoxS blocks only
			// when its CanBlockMap is set. A view that GetGui does not return never blocks.
			var tmpView = GuiManager.Instance.GetGui(NotifyDialogManager.GuiName) as NotifyDialogManager;
			if (tmpView != null && tmpView.IsDialogActive())
			{
				return false;
			}
			var tmpView1 = GuiManager.Instance.GetGui(MessageBox.GuiName) as MessageBox;
			if (tmpView1 != null && tmpView1.IsOpened)
			{
				return false;
			}
			var tmpView2 = GuiManager.Instance.GetGui(MessageBoxS.GuiName) as MessageBoxS;
			if (tmpView2 != null && tmpView2.IsOpened && tmpView2.CanBlockMap)
			{
				return false;
			}
			var tmpView3 = GuiManager.Instance.GetGui(NotifyStory.GuiName) as NotifyStory;
			if (tmpView3 != null && tmpView3.IsOpened)
			{
				return false;
			}
			var tmpView4 = GuiManager.Instance.GetGui(VictorySpoilsGui.GuiName) as VictorySpoilsGui;
			if (tmpView4 != null && tmpView4.IsOpened)
			{
				return false;
			}
			var tmpView5 = GuiManager.Instance.GetGui(CombatInfo.GuiName) as CombatInfo;
			if (tmpView5 != null && tmpView5.IsOpened)
			{
				return false;
			}
			var tmpView6 = GuiManager.Instance.GetGui(CombatInfoConfirm.GuiName) as CombatInfoConfirm;
			if (tmpView6 != null && tmpView6.IsOpened)
			{
				return false;
			}
			var tmpView7 = GuiManager.Instance.GetGui(ClientLogic.MyRoleInfo.GuiName) as ClientLogic.MyRoleInfo;
			if (tmpView7 != null && tmpView7.IsOpened)
			{
				return false;
			}
			var tmpView8 = GuiManager.Instance.GetGui(ClientLogic.MyRoleFormation.GuiName) as ClientLogic.MyRoleFormation;
			if (tmpView8 != null && tmpView8.IsOpened)
			{
				return false;
			}
			var tmpView9 = GuiManager.Instance.GetGui(ClientLogic.MyRoleTransfer.GuiName) as ClientLogic.MyRoleTransfer;
			if (tmpView9 != null && tmpView9.IsOpened)
			{
				return false;
			}

			var tmpView10 = GuiManager.Instance.GetGui(ClientLogic.MyAchieve.GuiName) as ClientLogic.MyAchieve;
			if (tmpView10 != null && tmpView10.IsOpened)
            {
				return false;
            }
			return true;
		}

		/// <summary>
		/// 章节重置
		/// </summary>
		public void ResetChapter()
		{
			// 主舰 回到 基地
			Vector3 homeV3 = eventNodeHome.transform.position;
			// Each ship moves to the home node's x and y but keeps its own z, and its event id and
			// cell are set to home. eventNodeHome and both ship nodes must be set.
			homeV3.z = MyShipsNode.transform.position.z;
			MyShipsNode.myEventId = eventNodeHome.myEventId;
			GameObjectD.MySetPosition(MyShipsNode.transform, homeV3);
			MyEventId = eventNodeHome.myEventId;
			MyShipsNode.myCell = eventNodeHome.myCell;

			MyShipsEscortNode.myEventId = eventNodeHome.myEventId;
			homeV3 = eventNodeHome.transform.position;
			homeV3.z = MyShipsEscortNode.transform.position.z;
			GameObjectD.MySetPosition(MyShipsEscortNode.transform, homeV3);
			MyShipsEscortNode.myCell = eventNodeHome.myCell;
			MyEscortEventId = eventNodeHome.myEventId;

			// Order matters. The current chapter's events and flags are cleared first, then the
			// home event is added back as the only completed event of this chapter, and listeners
			// are notified last.
			ClearCompletedEvent();
			ClearCombatFlag();

			AddCompletedEvent(MyEventId);

			FireEventUpdated();
		}

		/// <summary>
		/// 资源回收
		/// </summary>
		/// <param name="propertyEntity"></param>
		/// <param name="amount"></param>
		public void RecyclePropertyEntity(PropertyEntity propertyEntity, int amount)
		{
			// Recycling fewer than the stack holds only lowers the stack. Recycling the whole
			// stack or more removes it from its list and destroys it.
			if (amount < propertyEntity.Amount)
			{
				propertyEntity.Amount -= amount;
			}
			else
			{
				if (propertyEntity.IsEquip)
				{
					myEquipList.Remove(propertyEntity as Equip);
				}
				else if (propertyEntity.IsItem)
				{
					myItemList.Remove(propertyEntity as Item);
				}

				propertyEntity.OnDestroy();
			}

			// Rewards scale with amount for each recycle template field. Item3, Item4 and Item5
			// give the matching resources, and Item1 gives CREDIT: Item4 of 5 with amount 3 gives
			// 15. A zero field gives nothing. Each gain merges into the baggage and is logged
			// under RECYCLE and TOTAL.
			var template = RecycleD.Instance.GetRecycleTemplate(propertyEntity.ClassId);
			int tmpAmount = 0;
			if (template.Item3 != 0)
			{
				tmpAmount = template.Item3 * amount;
				var tmpPropertyEntity = PropertyD.Instance.CreatePropertyEntity<PropertyEntity>(PropertyD.RESOURCE_3);
				tmpPropertyEntity.Amount = tmpAmount;
				PlacePropertyToBaggage(tmpPropertyEntity);
				OnPurchase(ItemGainSource.RECYCLE, PropertyD.RESOURCE_3, tmpAmount);
				OnPurchase(ItemGainSource.TOTAL, PropertyD.RESOURCE_3, tmpAmount);
			}
			if (template.Item4 != 0)
			{
				tmpAmount = template.Item4 * amount;
				var tmpPropertyEntity = PropertyD.Instance.CreatePropertyEntity<PropertyEntity>(PropertyD.RESOURCE_4);
				tmpPropertyEntity.Amount = tmpAmount;
				PlacePropertyToBaggage(tmpPropertyEntity);
				OnPurchase(ItemGainSource.RECYCLE, PropertyD.RESOURCE_4, tmpAmount);
				OnPurchase(ItemGainSource.TOTAL, PropertyD.RESOURCE_4, tmpAmount);
			}
			if (template.Item5 != 0)
			{
				tmpAmount = template.Item5 * amount;
				var tmpPropertyEntity = PropertyD.Instance.CreatePropertyEntity<PropertyEntity>(PropertyD.RESOURCE_5);
				tmpPropertyEntity.Amount = tmpAmount;
				PlacePropertyToBaggage(tmpPropertyEntity);
				OnPurchase(ItemGainSource.RECYCLE, PropertyD.RESOURCE_5, tmpAmount);
				OnPurchase(ItemGainSource.TOTAL, PropertyD.RESOURCE_5, tmpAmount);
			}
			if (template.Item1 != 0)
			{
				tmpAmount = template.Item1 * amount;
				var tmpPropertyEntity = PropertyD.Instance.CreatePropertyEntity<PropertyEntity>(PropertyD.CREDIT);
				tmpPropertyEntity.Amount = tmpAmount;
				PlacePropertyToBaggage(tmpPropertyEntity);
				OnPurchase(ItemGainSource.RECYCLE, PropertyD.CREDIT, tmpAmount);
				OnPurchase(ItemGainSource.TOTAL, PropertyD.CREDIT, tmpAmount);
			}

			// One final update is raised even when no reward was granted.
			OnItemUpdated?.SafeInvokeEx();
		}

		/// <summary>
		/// 是否已拥有角色
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public bool IsOwnRole(int id)
        {
            // Searches all four role lists. A role counts when its Id equals id or its template
            // lists id in Similar.
            foreach (var item in myRoles)
            {
				var roleTemp = RoleDataD.Instance.GetRoleTemplate(item.Id);
				if (item.Id == id || roleTemp.Similar.Contains(id))
				{
					return true;
				}
			}
            foreach (var item in myGuardRoles)
            {
				var roleTemp = RoleDataD.Instance.GetRoleTemplate(item.Id);
				if (item.Id == id || roleTemp.Similar.Contains(id))
				{
					return true;
				}
			}
            foreach (var item in myBackupRoles)
            {
				var roleTemp = RoleDataD.Instance.GetRoleTemplate(item.Id);
				if (item.Id == id || roleTemp.Similar.Contains(id))
				{
					return true;
				}
			}
			foreach (var item in myRouteRoles)
			{
				var roleTemp = RoleDataD.Instance.GetRoleTemplate(item.Id);
				if (item.Id == id || roleTemp.Similar.Contains(id))
				{
					return true;
				}
			}
			return false;
        }

		/// <summary>
		/// 角色转职
		/// </summary>
		/// <param name="role"></param>
		public void TransferRole(ClientLogic.Role role)
		{
			// Slot keys are copied first because UnEquip removes entries from myEquipMents, and a
			// Dictionary cannot change while it is being enumerated.
			var equipments = role.myEquipMents;

			List<int> indexArray = new List<int>();
			foreach (var tmp in equipments)
			{
				indexArray.Add(tmp.Key);
			}

			foreach (var index in indexArray)
			{
				UnEquip(role, index);
			}

			// NeedItem holds two pairs of class id and amount, and both are charged under
			// TRANSFER.
			var template = RoleTransferD.Instance.GetRoleTransferTemplate(role.Id);
			var needItemList = template.NeedItem;

			CostItem(needItemList[0][0], needItemList[0][1], ItemCostSource.TRANSFER);
			CostItem(needItemList[1][0], needItemList[1][1], ItemCostSource.TRANSFER);

			OnItemUpdated?.SafeInvokeEx();

			var toRoleId = template.ToRole;
			// The new role is built from the template's ToRole id and keeps the old role's Level
			// and Exp. Equipment was returned to the baggage above and is not carried over.
			var newRole = new ClientLogic.Role(new RoleCreateInfo(toRoleId.ToString(), role.Level, role.Exp));
			newRole.myPlayer = this;

			OnPurchase(ItemGainSource.TRANSFER, toRoleId, 1);
			OnPurchase(ItemGainSource.TOTAL, toRoleId, 1);

			// The replacement joins the same list the old role was in, at its end rather than at
			// the old position. A role found in none of the three lists is logged as an error and
			// not replaced.
			if (myRoles.Contains(role))
			{
				myRoles.Remove(role);
				myRoles.Add(newRole);
			}
			else if (myGuardRoles.Contains(role))
			{
				myGuardRoles.Remove(role);
				myGuardRoles.Add(newRole);
			}
			else if (myBackupRoles.Contains(role))
			{
				myBackupRoles.Remove(role);
				myBackupRoles.Add(newRole);
			}
			else
			{
				LogUtils.Error(" 角色{0} 不正确 ", role.Id);
				return;
			}

			OnRoleUpdated?.SafeInvokeEx();
		}

		public event Action OnEventUpdated;
		public event Action OnRoleUpdated;
		public event Action OnRouteUpdated;
		public event Action OnAchieveUpdated;
		public event Action OnAchieveBonusUpdated;


		public void AddRouteTime(int id, long ticks)
        {
			// Stores the claim time in ticks per route id, replacing any earlier time. HasNewRoute
			// measures the wait from this value.
			myRouteTime[id] = ticks;
			OnRouteUpdated?.SafeInvokeEx();
		}

		public void RemoveRouteTime(int id)
		{
			// Without a stored time, HasNewRoute treats the route as claimable again.
			myRouteTime.Remove(id);
			OnRouteUpdated?.SafeInvokeEx();
		}

		/// <summary>
		/// 增加已经完成引导
		/// </summary>
		/// <param name="classId"></param>
		public void addCompletedGuide(int classId)
		{
			if (!completedGuide.Contains(classId))
			{
				completedGuide.Add(classId);
			}
		}

		/// <summary>
		/// 按组判断 是否完成引导
		/// </summary>
		/// <param name="group"></param>
		/// <returns></returns>
		public bool isCompletedGroupGuide(string group)
		{
			// True once any completed guide's template belongs to the group, so a single completed
			// step is enough.
			GuideTemplate template;
			foreach (var classId in completedGuide)
			{
				template = GuideD.Instance.GetGuideTemplate(classId);
				if (template.Group == group)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Alias names, kept unique by addCompletedTempGuide.
		/// </summary>
		public List<string> completedTempGuide = new List<string>();
		public void addCompletedTempGuide(string AliasName)
		{
			if (!completedTempGuide.Contains(AliasName))
			{
				completedTempGuide.Add(AliasName);
			}
		}
		public bool isIsCompletedTempGuide(string AliasName)
		{
			return completedTempGuide.Contains(AliasName);
		}

		/// <summary>
		/// 是否需要引导
		/// </summary>
		public bool NeedGuide { get; set; }

		/// <summary>
		/// 是否有新章节
		/// </summary>
		public bool HasNewChapter
		{
			get
			{
				return MyNewMainChapter != 0 || MyNewSubChapter != 0;
			}
		}

		/// <summary>
		/// 增加已经完成成就
		/// </summary>
		/// <param name="classId"></param>
		public void addCompletedAchievement(int classId)
        {
			// Marking an achievement complete does not grant its reward;
			// addCompletedAchievementBonus does that, and HasAchieve reports the gap between the
			// two.
			if (!completedAchievement.Contains(classId))
			{
				completedAchievement.Add(classId);
				OnAchieveUpdated?.SafeInvokeEx();
			}
        }

		/// <summary>
		/// 增加已经完成奖励
		/// </summary>
		/// <param name="classId"></param>
		public void addCompletedAchievementBonus(int classId)
		{
			// Each bonus is granted at most once. The id is recorded before the reward is paid, so
			// repeat calls return at once.
			if (!completedAchievementBonus.Contains(classId))
			{
				completedAchievementBonus.Add(classId);
				AchievementBonus(classId);
				OnAchieveBonusUpdated?.SafeInvokeEx();
			}
		}

		private void AchievementBonus(int classId)
        {
			// Draws a bonus from the template's Bouns table and stores it through BonusToBaggage.
			// The notice shows the role name for role bonuses, and otherwise the equip or item
			// name with the count.
			var template = AchievementD.Instance.GetAchievementTemplate(classId);
			var bonus = BonusD.Instance.RandomBonus(template.Bouns, true);
			BonusToBaggage(bonus, ItemGainSource.ACHIEVEMENT);
			if (bonus.type == BonusType.RType || bonus.type == BonusType.Role)
			{
				RoleTemplate role = RoleDataD.Instance.GetRoleTemplate(bonus.id);
				SystemNotify.ShowNotify($"获得 {role.Name}", 2f);
			}
			else
			{
				var propertyTemplate = PropertyD.Instance.GetPropertyTemplate(bonus.id);
				string name;
				if (PropertyD.Instance.IsEquip(bonus.id))
				{
					name = (propertyTemplate as EquipTemplate).Name;
				}
				else
				{
					name = (propertyTemplate as ItemTemplate).Name;
				}
				SystemNotify.ShowNotify($"获得 {name} × {bonus.num}", 2f);
			}
		}
		public bool IsCompletedAchievement(int classId)
        {
			return completedAchievement.Contains(classId);
		}

		public bool IsCompletedAchievementBonus(int classId)
		{
			return completedAchievementBonus.Contains(classId);
		}

		public List<int> completedAchievement = new List<int>();
		public List<int> completedAchievementBonus = new List<int>();

		/// <summary>
		/// 初始整编
		/// </summary>
		private void pathRole()
        {
            // The main crew keeps roles typed Main or All, and the escort crew keeps Escort or
            // All. Every other role from either crew is gathered and appended to backup, main ones
            // before escort ones.
            List<ClientLogic.Role> myRolesTemp = new List<ClientLogic.Role>();
            List<ClientLogic.Role> myRolesTemp1 = new List<ClientLogic.Role>();
            foreach (var role in myRoles)
            {
				if (role.TeamType == TeamType.Main || role.TeamType == TeamType.All)
				{
					myRolesTemp.Add(role);
				}
                else
                {
					myRolesTemp1.Add(role);
				}
            }
			myRoles = myRolesTemp;


			List<ClientLogic.Role> myGuardRolesTemp = new List<ClientLogic.Role>();
			foreach (var role in myGuardRoles)
			{
				if (role.TeamType == TeamType.Escort || role.TeamType == TeamType.All)
				{
					myGuardRolesTemp.Add(role);
				}
				else
				{
					myRolesTemp1.Add(role);
				}
			}
			myGuardRoles = myGuardRolesTemp;

			if (myRolesTemp1.Count > 0)
            {
				myBackupRoles.AddRange(myRolesTemp1);
			}
		}

		/// <summary>
		/// 判断在基地
		/// </summary>
		/// <returns></returns>
		public bool IsInHome(RoleActiveType roleActiveType)
        {
			// A crew is home when its event id equals MyHomeEventId or is 0, the value ShipToHome
			// sets when there is no ship node.
			if (roleActiveType == RoleActiveType.Main)
			{
				return MyEventId == MyHomeEventId || MyEventId == 0;
			}
			else if (roleActiveType == RoleActiveType.Guard)
			{
				return MyEscortEventId == MyHomeEventId || MyEscortEventId == 0;
			}
			return false;
		}

		/// <summary>
		/// 船舰直接回到基地
		/// </summary>
		/// <param name="roleActiveType"></param>
		public void ShipToHome(RoleActiveType roleActiveType)
        {
			int cost;
			if (roleActiveType == RoleActiveType.Main)
			{
                // The cost is the stored per-crew home cost times the summed FuelCost, for example
                // 4 × 10 = 40. It is charged from item class 3 under MOVE, as in MoveTo.
                cost = MyMainToHomeCost * CalcFuelCost(myRoles);
				if (MyShipsNode != null)
				{
					MyEventId = MyHomeEventId;
					MyShipsNode.myEventId = eventNodeHome.myEventId;
					MyShipsNode.myCell = eventNodeHome.myCell;
					// The position is set straight from the home transform, including its z,
					// unlike ResetChapter, which keeps the ship's own z.
					MyShipsNode.transform.position = eventNodeHome.transform.position;
				}
				else
				{
					MyEventId = 0;
				}
			}
			else
			{
				// Any type other than Main is handled as the escort.
				cost = MyEscortToHomeCost * CalcFuelCost(myGuardRoles);
				if (MyShipsEscortNode != null)
				{
					MyEscortEventId = MyHomeEventId;
					MyShipsEscortNode.myEventId = eventNodeHome.myEventId;
					MyShipsEscortNode.myCell = eventNodeHome.myCell;
					MyShipsEscortNode.transform.position = eventNodeHome.transform.position;
				}
				else
				{
					MyEscortEventId = 0;
				}
			}
			SystemNotify.ShowNotify($"油耗{cost}", 3f);
			CostItem(Const.OIL_CLASS_ID, cost, ItemCostSource.MOVE);
		}
		/// <summary>
		/// 航路引导-编辑阵形完成
		/// </summary>
		/// <returns></returns>
		public bool CanGuideRoute()
        {
			// The guide is offered only before the RouteGuide group is done, after FormGuide is
			// done, and once the player holds at least 7 roles across all four lists.
			if (isCompletedGroupGuide("RouteGuide"))
			{
				return false;
			}
			if (isCompletedGroupGuide("FormGuide"))
			{
				int sum = myRoles.Count + myGuardRoles.Count + myBackupRoles.Count + myRouteRoles.Count;
				if (sum >= 7)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// 维修引导
		/// </summary>
		/// <returns></returns>
		public bool CanGuideRepair()
		{
			// Requires MaintainGuideFirst. Then any crew role whose Hp differs from MaxHp, or
			// whose RemainderAmmo differs from Ammo, qualifies. Backup and route roles are not
			// checked.
			if (!isCompletedGroupGuide("MaintainGuideFirst"))
			{
				return false;
			}
			foreach (var role in myRoles)
			{
				if (role.Hp != role.MaxHp || role.RemainderAmmo != role.Ammo)
				{
					return true;
				}
			}
			foreach (var role in myGuardRoles)
			{
				if (role.Hp != role.MaxHp || role.RemainderAmmo != role.Ammo)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// 装备引导
		/// </summary>
		/// <returns></returns>

		public bool CanEquipGuide()
		{
			//战斗界面关闭
			var tmpView = GuiManager.Instance.GetGui(ClientLogic.CombatGui.GuiName) as ClientLogic.CombatGui;
			// Blocked only while the CombatGui view exists and is open.
			if (tmpView != null && tmpView.IsOpened)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 是否可以领取航路
		/// </summary>
		/// <returns></returns>
		public bool HasNewRoute()
        {
			// A route is eligible when its MainChapter is -1 or the completed chapter pair has
			// reached it. Completing 2-3 unlocks routes of 2-1 and of chapter 1, but not 3-1.
			var allTemplate = RouteD.Instance.GetAllRouteTemplate();
			foreach(var template in allTemplate)
            {
				if (template.MainChapter == -1 || MyCompletedMainChapter > template.MainChapter ||
                    (MyCompletedMainChapter == template.MainChapter && MyCompletedSubChapter >= template.SubChapter))
				{
					// A route never claimed is available. Otherwise the stored ticks are turned
					// into seconds, and at least 86400 seconds, one day, must have passed.
					if (myRouteTime.TryGetValue(template.RouteID, out long tmp))
					{
						long nowTick = DateTime.Now.Ticks;
						long dateDiff = (nowTick - tmp) / TimeSpan.TicksPerSecond;
						if (dateDiff >= 86400L)
						{
							return true;
						}
					}
                    else
                    {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 取得可以购买的角色
		/// </summary>
		public List<int> GetCanBuyRoleList()
		{
			List<int> roleList = new List<int>();
			// Takes the shop roles for the chapter from GetCanBuyMainChapter, drops every class id
			// that IsOwnRole already matches, and keeps shop order.
			var classIds = RoleDataD.Instance.GetShopRoleByChapter(GetCanBuyMainChapter());
			List<ClientLogic.Role> roles = new List<ClientLogic.Role>();
			roles.AddRange(myRoles);
			roles.AddRange(myGuardRoles);
			roles.AddRange(myBackupRoles);
			roles.AddRange(myRouteRoles);
			foreach (var classId in classIds)
			{
				if (IsOwnRole(classId))
				{
					continue;
				}
				roleList.Add(classId);
			}

			return roleList;
		}

		/// <summary>
		/// 是否有可以购买的角色
		/// </summary>
		public bool HasNewShopRole()
		{
			return GetCanBuyRoleList().Count > 0;
		}
		/// <summary>
		/// 是否有可以升级转职的角色
		/// </summary>
		/// <returns></returns>
		public bool HasNewRoleTransfer()
		{
			// Only roles with a transfer template are tested, so CanTransfer always receives a
			// role that has one.
			var roles = GetTransferRoles();
			foreach (var role in roles)
			{
				if (CanTransfer(role))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 是否可以转职
		/// </summary>
		/// <param name="myRole"></param>
		/// <returns></returns>
		public bool CanTransfer(ClientLogic.Role myRole)
		{
			// Needs the template's level and both NeedItem amounts. With NeedItem
			// [[a,100],[b,20]], the player must hold at least 100 of a and 20 of b.
			var template = RoleTransferD.Instance.GetRoleTransferTemplate(myRole.Id);
			var needItemList = template.NeedItem;
			if (myRole.Level < template.NeedLevel)
			{
				return false;
			}
			if (GetPropertyAmount(needItemList[0][0]) < needItemList[0][1])
			{
				return false;
			}
			if (GetPropertyAmount(needItemList[1][0]) < needItemList[1][1])
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// 是否有新角色信息
		/// </summary>
		/// <returns></returns>
		public bool HasNewRoleInfo()
		{
			// Short-circuits in this order: equip chances for the main crew, then for the escort
			// crew, then transfers.
			return HasNewRoleMainInfo() || HasNewRoleGuardInfo() || HasNewRoleTransfer();
		}

		/// <summary>
		/// 是否有可以上的阵型主舰
		/// </summary>
		/// <returns></returns>
		public bool HasNewRoleMainInfo()
		{
			return CanEquipByEmptyPos(myRoles);
		}

		private bool CanEquipByEmptyPos(List<ClientLogic.Role> roles)
        {
			foreach (var role in roles)
			{
				if (CanEquipOneRoleByEmptyPos(role))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 是否可以装备
		/// </summary>
		/// <param name="role"></param>
		/// <returns></returns>
		public bool CanEquipOneRoleByEmptyPos(ClientLogic.Role role)
		{
			// Scans slots 0 to 6 and skips occupied ones. The first empty slot that any held
			// equipment fits makes the result true.
			for (int index = 0; index < 7; index++)
			{
				var isExist = role.myEquipMents.TryGetValue(index, out EquipMent e);
				if (!isExist)
				{
					if (CanEquipOneRoleByOneEmptyPos(role, index))
					{
						return true;
					}
				}
			}

			return false;
		}

		public bool CanEquipOneRoleByOneEmptyPos(ClientLogic.Role myRole, int index)
		{
			// Candidates are the held stacks of the slot's equipType, each checked with CanEquip.
			var equipType = myRole.equipTypes[index];
			var list = GetEquipListByType(equipType);
			foreach (Equip equip in list)
			{
				if (myRole.CanEquip(equip, index))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 是否有可以上的阵型护送
		/// </summary>
		/// <returns></returns>
		public bool HasNewRoleGuardInfo()
		{
			return CanEquipByEmptyPos(myGuardRoles);
		}

		public List<ClientLogic.Role> GetTransferRoles()
		{
			// Collects crew and backup roles that have a transfer template. Route roles are not
			// included.
			List<ClientLogic.Role> myRoleList = new List<ClientLogic.Role>();

			foreach (var role in myRoles)
			{
				var tmpTemplate = RoleTransferD.Instance.GetRoleTransferTemplate(role.Id);
				if (tmpTemplate == null)
				{
					continue;
				}
				myRoleList.Add(role);
			}
			foreach (var role in myGuardRoles)
			{
				var tmpTemplate = RoleTransferD.Instance.GetRoleTransferTemplate(role.Id);
				if (tmpTemplate == null)
				{
					continue;
				}
				myRoleList.Add(role);
			}
			foreach (var role in myBackupRoles)
			{
				var tmpTemplate = RoleTransferD.Instance.GetRoleTransferTemplate(role.Id);
				if (tmpTemplate == null)
				{
					continue;
				}
				myRoleList.Add(role);
			}

			return myRoleList;
		}

		/// <summary>
		/// 获得资源不足的
		/// </summary>
		/// <returns></returns>
		public List<int> GetSignTutorial()
		{
			List<int> propertyList = new List<int>();
			// Lists each of these four resources the player holds fewer than 1000 of, in this
			// fixed order. Holding exactly 1000 is enough to leave one out.
			if (GetPropertyAmount(PropertyD.CREDIT) < 1000)
			{
				propertyList.Add(PropertyD.CREDIT);
			}
			if (GetPropertyAmount(PropertyD.RESOURCE_4) < 1000)
			{
				propertyList.Add(PropertyD.RESOURCE_4);
			}
			if (GetPropertyAmount(PropertyD.RESOURCE_5) < 1000)
			{
				propertyList.Add(PropertyD.RESOURCE_5);
			}
			if (GetPropertyAmount(PropertyD.RESOURCE_3) < 1000)
			{
				propertyList.Add(PropertyD.RESOURCE_3);
			}

			return propertyList;
		}

		/// <summary>
		/// 角色改名
		/// </summary>
		/// <param name="role"></param>
		/// <param name="newName"></param>
		public void RoleChangeName(ClientLogic.Role role, string newName)
		{
			// The rename fee from Formula.ChangeNameCost is charged in CREDIT before the name
			// changes, then the role raises its name-change notice.
			CostItem(PropertyD.CREDIT, Formula.ChangeNameCost(), ItemCostSource.CHANGENAME);
			role.Name = newName;
			role.FireOnNameChange();
		}

		/// <summary>
		/// 可领取的成就次数>已领取成就数
		/// </summary>
		/// <returns></returns>
		public bool HasAchieve()
        {
			// Looks only at achievements of the current MainChapter and SubChapter. True when one
			// is completed but its bonus has not been taken.
			List<AchievementTemplate> ts = AchievementD.Instance.GetAchievementTemplateByChapter(MainChapter, SubChapter);
			int classId;
			foreach (var t in ts)
			{
				classId = t.ID;
				if (completedAchievement.Contains(classId) && !completedAchievementBonus.Contains(classId))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 问卷
		/// </summary>
		public void WenJuanBonus()
        {
			// Follows the same flow as AchievementBonus, using the wenjuan bonus table and WENJUAN
			// as the gain source.
			var bonus = BonusD.Instance.RandomBonus("wenjuan", true);
			BonusToBaggage(bonus, ItemGainSource.WENJUAN);
			if (bonus.type == BonusType.RType || bonus.type == BonusType.Role)
			{
				RoleTemplate role = RoleDataD.Instance.GetRoleTemplate(bonus.id);
				SystemNotify.ShowNotify($"获得 {role.Name}", 2f);
			}
			else
			{
				var propertyTemplate = PropertyD.Instance.GetPropertyTemplate(bonus.id);
				string name;
				if (PropertyD.Instance.IsEquip(bonus.id))
				{
					name = (propertyTemplate as EquipTemplate).Name;
				}
				else
				{
					name = (propertyTemplate as ItemTemplate).Name;
				}
				SystemNotify.ShowNotify($"获得 {name} × {bonus.num}", 2f);
			}
		}

		public bool CurrentChapterCompleted()
        {
			// An empty list gives false. Otherwise only the most recently added event is checked,
			// and an EventMiddle type counts as the chapter being completed.
			if (completedEvents.Count <= 0)
			{
				return false;
			}
			EventTemplate template = EventD.Instance.GetEventTemplate(completedEvents[completedEvents.Count - 1]);
			if (template.MyType == EventType.EventMiddle)
			{
				return true;
			}

			return false;
		}
		/// <summary>
		/// 取得当前可购买到第几章
		/// </summary>
		public int GetCanBuyMainChapter()
        {
			// Offers the chapter after the completed one until the completed one equals the last
			// entry of RoomD's list. With chapters [1, 2, 3], completed 2 gives 3 and completed 3
			// stays at 3.
			var mainChapter = RoomD.Instance.GetAllMainChapters();
			if (MyCompletedMainChapter != mainChapter[mainChapter.Count - 1])
			{
				return MyCompletedMainChapter + 1;
			}
			else
			{
				return MyCompletedMainChapter;
			}
        }

		/// <summary>
		/// 获取所有的角色
		/// </summary>
		/// <returns></returns>
		public List<ClientLogic.Role> GetAllRoles()
        {
			// Returns a new list in fixed order: main, escort, backup, route.
			List<ClientLogic.Role> roles = new List<ClientLogic.Role>();
			roles.AddRange(myRoles);
			roles.AddRange(myGuardRoles);
			roles.AddRange(myBackupRoles);
			roles.AddRange(myRouteRoles);
			return roles;
		}

		/// <summary>
		/// 是否拥有这个角色
		/// </summary>
		public bool HasRole(int classId)
        {
			// Matches a role whose Id is classId or any id that GetAllTransferRole returns for it,
			// so owning a transferred form counts as owning the class.
			var roles = GetAllRoles();
			int rId;
			var rIds =  RoleTransferD.Instance.GetAllTransferRole(classId);
			foreach (var role in roles)
            {
				rId = role.Id;
				if (rId == classId || rIds.Contains(rId))
				{
					return true;
				}
            }
			return false;
        }
	}
}
