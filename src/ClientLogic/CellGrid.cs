/*
 * Drives one battle. On Start it builds the hex grid, indexes cells by movement type and by
 * neighbour entry cost, spawns units, wires their click, destroy and retreat events, and starts
 * the first turn. EndTurn rotates turns through the commanders; each turn fires unit
 * OnTurnStart/OnTurnEnd, the combat event dispatcher and the air-control recount, while clicks go
 * to whichever GameStage is current. Destroyed or retreated units leave the living Units list, and
 * CheckGameEnd then ends the battle once one side remains. EndGame settles boxes, chapter
 * progress, the end event and the result window.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System;
using Common;
using ClientLogic;

namespace ClientLogic
{
    public class CellGrid : MonoBehaviour
    {
        public HexagonalHexGridGenerator hexagonalHexGridGenerator;
        public event EventHandler GameStarted, GameEnded, TurnEnded;

        public bool WinTheGame; //是否赢得游戏
        // 游戏场景是否正在运行
        private GameStage gameStage;
        /// <summary>
        /// Assigning a stage first exits the previous one, then enters the new one, so the value
        /// must not be null. The getter is private, so outside code can only replace the stage.
        /// </summary>
        public GameStage GameStage
        {
            private get { return gameStage; }
            set
            {
                if (gameStage != null)
                {
                    gameStage.OnStateExit();
                }
                gameStage = value;
                gameStage.OnStateEnter();
            }
        }

        //事件调度器
        public CombatEventDispatcher EventDispatcher;
        //本次回合的操作方式
        public PlayMode ThisRoundMode;

        // Get the player count.
        public int NumberOfPlayers { get { return Commanders.Count; } }

        // The collection of players in the game.
        public List<Commander> Commanders { get; private set; }
        // Player that will play now.
        public Commander CurrentCommander { get { return Commanders.Find(p => p.CommanderNumber.Equals(CurrentPlayerNumber)); } }
        // The current player for this turn.
        public int CurrentPlayerNumber { get; private set; }

        // Cell container for the grid 地图数据.
        public List<Cell> Cells { get; private set; }
        // 网络服务器传过来的，单位可移动路径对应的可移动格子地图数据.
        public Dictionary<Common.MoveType, List<Cell>> moveTypeCells { get; private set; }
        public MapCellContainer MapCellContainer;

        /// <summary>
        /// Holds every unit that has been on the field, including destroyed and retreated ones.
        /// Replacing the list refreshes the combat info manager, whereas Summon adds to the
        /// existing list and refreshes it by hand.
        /// </summary>
        public List<Unit> AllUnits
        {
            get { return allUnits; }
            private set
            {
                allUnits = value;
                Singleton<CombatInfoManager>.getInstance().RefreshGameRole();
            }
        }
        // Unit container for now living units.
        public List<Unit> Units { get; private set; }


        // Unit container for destroyed units.
        public List<Unit> DestoryUnits { get; private set; }
        public float MapWith { get; set; }
        public float MapHeight { get; set; }

        private List<Unit> allUnits;

        /// <summary>
        /// Set first thing in EndGame so CheckGameEnd cannot end the battle a second time.
        /// </summary>
        private bool gameEnded;
        /// <summary>
        /// 单位有变化，是否重新统计
        /// </summary>
        public bool UnitsChange;

        private int _MyTotalActrl;

        /// <summary>
        /// 我方制空权
        /// </summary>
        public int MyTotalActrl
        {
            get { return _MyTotalActrl; }
            set {
                _MyTotalActrl = value;
                // Every assignment raises the change event, even when the value is unchanged.
                SafeInvokeExt.SafeInvokeEx(MyTotalActrlChange);
            }
        }

        private int _EnemyTotalActrl;
        /// <summary>
        /// 敌方制空权
        /// </summary>
        public int EnemyTotalActrl
        {
            get { return _EnemyTotalActrl; }
            set
            {
                _EnemyTotalActrl = value;
                SafeInvokeExt.SafeInvokeEx(EnemyTotalActrlChange);   
            }
        }

        /// <summary>
        /// 我方空袭效率
        /// </summary>
        public float MyActrlRatio
        {
            get
            {
                float res = 0;
                // Each side's ratio is its share of the combined air control plus a 0.2 bonus, and
                // it is 1 when neither side has any. Example: my 30 and enemy 10 give 30/40 + 0.2
                // = 0.95, while the enemy gets 10/40 + 0.2 = 0.45.
                if (MyTotalActrl == 0 && EnemyTotalActrl == 0)
                {
                    res = 1;
                }
                else
                {
                    res = (float)MyTotalActrl / (MyTotalActrl + EnemyTotalActrl) + 0.2f;
                }

                LogUtils.DebugPrintf(string.Format("我方空袭效率{0}", res), PrintfColor.Blue);
                return res;
            }
        }

        public event Action MyTotalActrlChange;
        public event Action EnemyTotalActrlChange;

        /// <summary>
        /// 敌方空袭效率
        /// </summary>
        public float EnemyActrlRatio
        {
            get
            {
                float res = 0;
                if (MyTotalActrl == 0 && EnemyTotalActrl == 0)
                {
                    res = 1;
                }
                else
                {
                    // Mirrors MyActrlRatio, so whenever either total is nonzero the two ratios add
                    // up to 1.4.
                    res = (float)EnemyTotalActrl / (MyTotalActrl + EnemyTotalActrl) +0.2f;
                }

                LogUtils.DebugPrintf(string.Format("敌方空袭效率{0}", res), PrintfColor.Blue);
                return res;
            }
        }

        /// <summary>
        /// 重新求一下双方制空权
        /// </summary>
        public void RefreshTotalActrl()
        {
            // Totals are summed in the backing fields so no change event fires per unit; the
            // property assignments below then raise each event once with the finished totals.
            // Units of commander 0 count as ours, and any other commander number counts as the
            // enemy.
            _MyTotalActrl = 0;
            _EnemyTotalActrl = 0;

            foreach (Unit unit in Units)
            {
                if (unit.CommanderNumber == 0)
                {
                    _MyTotalActrl += unit.Role.GetShipActrl();
                }
                else
                {
                    _EnemyTotalActrl += unit.Role.GetShipActrl();
                }
            }

            MyTotalActrl = _MyTotalActrl;
            EnemyTotalActrl = _EnemyTotalActrl;
            LogUtils.DebugPrintf(string.Format("我方制空{0}，敌方制空{1}", MyTotalActrl, EnemyTotalActrl), PrintfColor.Blue);
        }


        /// <summary>
        /// For each cell, maps each neighbour to that neighbour's MovementCost, the cost of
        /// entering it; filled once in Start.
        /// </summary>
        public Dictionary<Cell, Dictionary<Cell, int>> cellCostDic = new Dictionary<Cell, Dictionary<Cell, int>>();

        private int boxNum = 0;
        public int BoxNum
        {
            get { return boxNum; }
            set
            {
                boxNum = value;
                // Only this setter raises BoxNumChange; CollectAllBox adds to the backing field
                // and so raises nothing.
                SafeInvokeExt.SafeInvokeEx(BoxNumChange);
            }
        }

        public event Action BoxNumChange;

        private int roundNum = 0;

        public event Action RoundNumChange;

        public int RoundNum
        {
            get { return roundNum; }
            set
            {
                roundNum = value;
                SafeInvokeExt.SafeInvokeEx(RoundNumChange);
            }
        }




        public int MapId = 0;

        private CustomUnitGenerator unitGenerator;

        private AudioSource bgmAudioSource;
        
        /// <summary>
        /// Order matters here. Commanders must exist before the first player number is chosen,
        /// cells before the container and cost tables, and Units before AllUnits and StartGame,
        /// which reads commanders, units and the dispatcher.
        /// </summary>
        private void Start()
        {
            WinTheGame = false;
            MapId = Global.MainMeManager.MainPlayer.GetMapID();
            Singleton<CombatInfoManager>.getInstance().CurCombat = this;
            ThisRoundMode = Singleton<DataManager>.getInstance().ClientSeting.PlayMode;
            // BoxNum and RoundNum go through their setters so their change events fire with the
            // starting values.
            BoxNum = 0;
            RoundNum = 1;
            EventDispatcher = new CombatEventDispatcher(this);
            DestoryUnits = new List<Unit>();
            GuiManager.Instance.cellGrid = this;
            Commanders = new List<Commander>();
            HumanCommander humanCommander = new HumanCommander();
            NaiveAiCommander enemyCommander = new NaiveAiCommander(1);
            Commanders.Add(humanCommander);
            Commanders.Add(enemyCommander);
            // The lowest commander number plays first; with the two commanders added here that is
            // 0, the human side.
            CurrentPlayerNumber = Commanders.Min(p => p.CommanderNumber);

            Cells = hexagonalHexGridGenerator.GenerateGrid();
            this.MapCellContainer = new MapCellContainer(this.Cells);
            foreach (Cell cell in Cells)
            {
                cell.CellClicked += OnCellClicked;
                cell.CellDehighlighted += OnCellDehighlighted;
            }

            // Every BattleHexagon is listed under Amphibious. Deep and shallow water cells are
            // also listed under Water, and land and sand under their own types. Cells of any other
            // class are left out of all lists.
            moveTypeCells = new Dictionary<MoveType, List<Cell>>()
            {
                { MoveType.Land, new List<Cell>()},
                { MoveType.DeepWater, new List<Cell>()},
                { MoveType.ShallowWater, new List<Cell>()},
                { MoveType.Water, new List<Cell>()},
                { MoveType.Amphibious, new List<Cell>()},
                { MoveType.Sand, new List<Cell>()}
            };

            foreach (Cell cell in Cells)
            {
                List<Cell> neighbours = cell.GetNeighbours(Cells);

                // Each cell has a dictionary, with neighbours as Key and the required cost to enter them
                // as value.
                cellCostDic[cell] = new Dictionary<Cell, int>();

                foreach (Cell neighbour in neighbours)
                {
                    cellCostDic[cell][neighbour] = neighbour.MovementCost;
                }

                BattleHexagon hex = cell as BattleHexagon;

                if (hex != null)
                {
                    moveTypeCells[MoveType.Amphibious].Add(cell);

                    if (hex.GroundType == GroundType.DeepWater)
                    {
                        moveTypeCells[MoveType.DeepWater].Add(cell);
                        moveTypeCells[MoveType.Water].Add(cell);
                    }
                    else if (hex.GroundType == GroundType.ShallowWater)
                    {
                        moveTypeCells[MoveType.ShallowWater].Add(cell);
                        moveTypeCells[MoveType.Water].Add(cell);
                    }
                    else if (hex.GroundType == GroundType.Land)
                    {
                        moveTypeCells[MoveType.Land].Add(cell);
                    }
                    else if (hex.GroundType == GroundType.Sand)
                    {
                        moveTypeCells[MoveType.Sand].Add(cell);
                    }
                }
            }

            unitGenerator = GetComponent<CustomUnitGenerator>();

            //指定地图关卡Id
            if (unitGenerator != null)
            {
                unitGenerator.MapId = MapId;

                // The spawner also writes the number of units entering combat into the combat info
                // manager through the ref argument.
                Units = unitGenerator.SpawnUnits(Cells, ref Singleton<CombatInfoManager>.getInstance().EnterCombatUnitNum);
                foreach (Unit unit in Units)
                {
                    unit.UnitClicked += OnUnitClicked;
                    unit.UnitDestroyed += OnUnitDestroyed;
                    unit.UnitRetreated += OnUnitRetreated;
                }
            }
            else
            {
                // Without a unit generator the battle starts with no units, and EndTurn then
                // returns at once because Units is empty.
                Units = new List<Unit>();
            }


            AllUnits = new List<Unit>(Units);

            // BGM
            bgmAudioSource = gameObject.GetComponent<AudioSource>();
            if (bgmAudioSource)
            {
                Common.BattleStageTemplate battleStageTemplate = Common.BattleStageD.Instance.GetBattleStageTemplate(MapId);
                // The clip is always assigned but only played when the music setting is on; Update
                // later reacts to changes of that setting.
                bgmAudioSource.clip = Resources.Load<AudioClip>("sound/" + battleStageTemplate.bgm);

                if (Singleton<DataManager>.getInstance().ClientSeting.DisplayMusic)
                {
                    bgmAudioSource.Play();
                }
            }


            StartGame();
            ShowGuide();
        }

        private void OnCellDehighlighted(object sender, EventArgs e)
        {
            GameStage.OnCellDeselected(sender as Cell);
        }

        private void OnCellHighlighted(object sender, EventArgs e)
        {
            GameStage.OnCellSelected(sender as Cell);
        }

        private void OnCellClicked(object sender, EventArgs e)
        {
            // Clicks are ignored whenever the main player may not act through the UI, and the unit
            // info panel is hidden after the stage handles the cell.
            if(!Global.MainMeManager.MainPlayer.CanMoveByUI())
                return;

            GameStage.OnCellClicked(sender as Cell);
            CombatGui.HideUnitInfo();
        }

        // 点击后显示具体信息.
        /// <summary>
        ///  player shows the unit's info after click this Unit
        /// </summary>
        private void OnUnitClicked(object sender, EventArgs e)
        {
            if (!Global.MainMeManager.MainPlayer.CanMoveByUI())
                return;

            GameStage.OnUnitClicked((sender as Unit));
            // While a skill is being cast the clicked unit is a target, so its info panel is not
            // opened.
            if (GameStage is GameStageCastSkill)
                return;
            CombatGui.SetUnitInfo((sender as Unit));
        }

        /// <summary>
        /// when unit be destroyed that,pass this event..
        /// </summary>
        private void OnUnitDestroyed(object sender, AttackEventArgs e)
        {
            // Trigger:目标被击破
            EventDispatcher.OnUnitDestory(e);

            Unit unit = sender as Unit;
            // Only units of commander 1 drop a box on their cell and give experience. A known
            // attacker gets the full DestoryExp. Without one, the reward is split evenly among our
            // living units and rounded down; for example, 10 exp over 3 allies gives 3 each.
            if (unit != null && unit.CommanderNumber == 1)
            {
                unit.Cell.AddBox();

                if (e.Attacker != null)
                {
                    e.Attacker.AddExp(unit.Role.DestoryExp);
                }
                else
                {
                    // 连锁反应被炸死
                    List<Unit> allies = Units.FindAll(u => u.CommanderNumber == 0).ToList();
                    var exp = (int) Math.Floor((float) unit.Role.DestoryExp / (float)allies.Count);
                    foreach (Unit u in allies)
                    {   
                        u.AddExp(exp);
                    }
                }
            }
            //删除对象 销毁对象 然后设置添加待删除列表提供查找   让其能找到他 同时他却不在Untis中
            Units.Remove(unit);
            UnitsChange = true;
            DestoryUnits.Add(unit);
            // Checked after removal so the destroyed unit no longer counts toward a surviving
            // side.
            CheckGameEnd();
        }

        private void OnUnitRetreated(object sender, EventArgs e)
        {
            Unit unit = sender as Unit;
            // A retreated unit leaves Units but, unlike a destroyed one, is not added to
            // DestoryUnits and drops no box or experience.
            Units.Remove(unit);
            UnitsChange = true;
            CheckGameEnd();
        }

        private void CheckGameEnd()
        {
            // The battle ends when the living units belong to exactly one commander number, and
            // the player wins if that number is 0. An empty Units list gives a count of zero and
            // ends nothing.
            List<int> list = Units.Select(u => u.CommanderNumber).Distinct().ToList();

            if (list.Count == 1 && !gameEnded)
            {
                EndGame(list.Contains(0), "战败");
            }
        }

        /// <summary>
        /// sign the game start
        /// </summary>
        public void StartGame()
        {
            Common.Player player = Global.MainMeManager.Player;
            // Tutorial and chapter rooms do not mark the player as in combat.
            if (player.MyRoomType != RoomType.Tutorial && player.MyRoomType != RoomType.Chapter)
            {
                player.InCombat = true;
            }

            // Invoke game started event.
            if (GameStarted != null)
            {
                GameStarted(this, new EventArgs());
            }

            // Every unit's buffs are cleared before the first side's units get OnTurnStart.
            foreach (Unit unit in allUnits)
            {
                unit.Role.BuffContainer.Clear();
            }

            Units.FindAll(u => u.CommanderNumber.Equals(CurrentPlayerNumber)).ForEach(u => u.OnTurnStart());

            // 战斗回合开始时的事件
            EventDispatcher.OnRoundBegin(roundNum, CurrentPlayerNumber);

            // Control passes to the current commander only after its units and the round-begin
            // events are set up; the air-control totals are recounted afterwards.
            Commanders.Find(p => p.CommanderNumber.Equals(CurrentPlayerNumber)).Play(this);
            
            //计算双方的制空权 算两边加起来的 因为不同指挥方的不同
            RefreshTotalActrl();

            // 根据战斗类型是 副本 or 主城，分别处理各自的战斗结束事件
            if (player.MyRoomType == Common.RoomType.Battle || player.MyRoomType == RoomType.Ectype)
            {
                player.OnMissionBattleBeging(MapId);
            }

            
        }

        /// <summary>
        /// sign the game end
        /// </summary>
        /// <param name="PlayerWin"></param>
        /// <param name="failedCause"></param>
        public void EndGame(bool PlayerWin = false, string failedCause = "战败")
        {
            // The flag is set before anything else so that units destroyed during the end handling
            // cannot reach EndGame again through CheckGameEnd.
            gameEnded = true;
            // 结束战斗触发事件
            EventDispatcher.TriggerBeforeGameEnd();
            
            // Every commander is stopped and the stage switches to game over, whose entry runs
            // after the previous stage exits.
            foreach (Commander commander in Commanders)
            {
                commander.Stop();
            }
            GameStage = new GameStageGameOver(this);

            Common.Player mainPlayer = Global.MainMeManager.MainPlayer;

            // 根据战斗类型是 副本 or 主城，分别处理各自的战斗结束事件
            if (PlayerWin)
            {

                // In battle rooms a win records the map as completed. The event is read from the
                // main event id for Main or All teams and from the escort event id otherwise.
                if (mainPlayer.MyRoomType == Common.RoomType.Battle)
                {
                    mainPlayer.AddCompletedEvent(MapId);
                    Common.TeamType teamType = mainPlayer.myTeamType;
                    int myEventId;
                    if (teamType == Common.TeamType.Main || teamType == Common.TeamType.All)
                    {
                        myEventId = mainPlayer.MyEventId;
                    }
                    else
                    {
                        myEventId = mainPlayer.MyEscortEventId;
                    }
                    Common.EventTemplate eventTemplate = Common.EventD.Instance.GetEventTemplate(myEventId);
                    // Only a middle event counts as finishing the chapter, and progress is stored
                    // only when it moves forward. A later main chapter replaces both numbers; the
                    // same main chapter with a later sub chapter replaces the sub number. Example:
                    // completed 2-5 and current 3-1 stores 3-1, while completed 3-4 and current
                    // 3-2 changes nothing.
                    if (eventTemplate.MyType == Common.EventType.EventMiddle)
                    {
                        SystemNotify.ShowNotify("你已完成本章节", 3.0f);

                        // 判断是否开启下一章节  同时记录当前完成的章节数
                        int mainChapter = mainPlayer.MainChapter;
                        int subChapter = mainPlayer.SubChapter;

                        int nextMain = mainChapter;
                        int nextSub = subChapter;
                        // CalCNextChapter updates the copies by reference; if they differ from the
                        // current chapter, they are stored as the new chapter so a prompt can be
                        // shown.
                        Common.RoomD.Instance.CalCNextChapter(ref nextMain, ref nextSub);

                        if (mainPlayer.MyCompletedMainChapter < mainChapter)
                        {
                            mainPlayer.MyCompletedMainChapter = mainChapter;
                            mainPlayer.MyCompletedSubChapter = subChapter;

                            // 如果下一章节的主副章节变化了，则主动给出页面提示
                            if (nextMain != mainChapter || nextSub != subChapter)
                            {
                                mainPlayer.MyNewMainChapter = nextMain;
                                mainPlayer.MyNewSubChapter = nextSub;
                            }
                        }
                        else if (mainPlayer.MyCompletedMainChapter == mainChapter && mainPlayer.MyCompletedSubChapter < subChapter)
                        {
                            mainPlayer.MyCompletedSubChapter = subChapter;
                            

                            // 如果下一章节的主副章节变化了，则主动给出页面提示
                            if (nextMain != mainChapter || nextSub != subChapter)
                            {
                                mainPlayer.MyNewMainChapter = nextMain;
                                mainPlayer.MyNewSubChapter = nextSub;
                            }
                        }



                    }
                }

                mainPlayer.OnMissionBattleCompleted(MapId);

                
                // Boxes still lying on cells are collected only on a win, and before BoxNum is put
                // into the end event arguments.
                CollectAllBox();

            }
            else if (mainPlayer.MyRoomType == Common.RoomType.Battle)
            {
                // A loss in a battle room fails both the event and the battle, while a loss in an
                // Ectype room fails only the battle.
                Common.TeamType teamType = mainPlayer.myTeamType;
                int myEventId;
                if (teamType == Common.TeamType.Main || teamType == Common.TeamType.All)
                {
                    myEventId = mainPlayer.MyEventId;
                }
                else
                {
                    myEventId = mainPlayer.MyEscortEventId;
                }

                mainPlayer.OnMissionEventFailed(myEventId, failedCause);
                mainPlayer.OnMissionBattleFailed(MapId, failedCause);


            }
            else if (mainPlayer.MyRoomType == Common.RoomType.Ectype)
            {
                mainPlayer.OnMissionBattleFailed(MapId, failedCause);
            }

            // Invoke game ended event.
            GameEndEventArgs v = new GameEndEventArgs(MapId, PlayerWin, BoxNum);
            if (GameEnded != null)
            {
                GameEnded(this, v);
            }



            // Units lose their combat link and buffs only after GameEnded has fired, so its
            // handlers still see them intact.
            foreach (Unit unit in AllUnits) {
                unit.Role.CombatUnit = null;
                unit.Role.BuffContainer.Clear();
            }


            GuiManager.Instance.Close(MessageBoxS.GuiName);
            // The result window gets the same arguments that were sent with GameEnded.
            VictorySpoilsGui gui = (VictorySpoilsGui)GuiManager.Instance.Open(VictorySpoilsGui.GuiName);
            gui.SetGameInfo(v);
            WinTheGame = PlayerWin;


            Common.AchievementD.Instance.TryTrigger(MapId);

            Global.MainMeManager.Player.InCombat = false;
        }

        /// <summary>
        /// sign the turn end
        /// </summary>
        /// <param name="commander"></param>
        public void EndTurn(int commander)
        {
            // The turn is refused when no units are left, when only one side remains, or when the
            // caller is not the side whose turn it is.
            if (Units.Count == 0) return;
            var list =
                Units.Select(u => u.CommanderNumber)
                    .Distinct()
                    .Count();
            if (list == 1)
            {
                //如果Units中都是同一方 阻止得意洋洋的换手 
                return;
            }
            if (commander != CurrentPlayerNumber)
            {
                //如果单位结束方不是当前方 不允许结束 部分情况下可能不同步  类似于单位移动 
                return;
            }

            // The turn-changing stage is entered before the current side's units get OnTurnEnd.
            GameStage = new GameStageTurnChanging(this);
            // End the turn of current player's units.
            Units.FindAll(u => u.CommanderNumber.Equals(CurrentPlayerNumber)).ForEach(u => u.OnTurnEnd());

            // Set next player number.
            CurrentPlayerNumber = (CurrentPlayerNumber + 1) % NumberOfPlayers;

            // If next player doesn't have any units - set the next index.
            while (Units.FindAll(u => u.CommanderNumber.Equals(CurrentPlayerNumber)).Count == 0)
            {
                // Numbers advance modulo the commander count and skip commanders with no living
                // units; the guard above ensures at least two sides have units, so the loop stops.
                // Example with two commanders: 1 advances to 0.
                CurrentPlayerNumber = (CurrentPlayerNumber + 1) % NumberOfPlayers;
            }

            // Wrapping back to commander 0 starts a new round, so round 1 covers both sides' first
            // turns.
            if (CurrentPlayerNumber == 0)
                RoundNum++;

            Common.AchievementD.Instance.TryTrigger(MapId);

            // Invoke turn ended event.
            if (TurnEnded != null)
            {
                TurnEnded(this, new EventArgs());
            }

            Units.FindAll(u => u.CommanderNumber.Equals(CurrentPlayerNumber)).ForEach(u => u.OnTurnStart());

            // 回合开始时触发的战斗逻辑
            EventDispatcher.OnRoundBegin(roundNum, CurrentPlayerNumber);
            // Round-begin handlers can end the battle, in which case the next commander is not
            // told to play.
            if (GameStage is GameStageGameOver)
            {
                return;
            }
            //为了每次第2回合开始操作引导

            if (CurrentPlayerNumber == 0)
            {
                ShowOperaGuide();
            }

            Commanders.Find(p => p.CommanderNumber.Equals(CurrentPlayerNumber)).Play(this);

            //计算双方的制空权
            RefreshTotalActrl();
        }

        /// <summary>
        ///singal the combat unit
        /// </summary>
        /// <param name="camp"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="unitId"></param>
        /// <param name="course"></param>
        public void Summon(int camp, int x, int y, int unitId, int course = 0)
        {
            // FindCell may return a nearby free cell when the requested one is taken; if it finds
            // no cell, nothing is summoned.
            Cell cell = Cell.FindCell(Cells, x, y);
            if (cell == null)
            {
                return;
            }
            bool flag = false;
            foreach (Commander item in Commanders)
            {
                if (item.CommanderNumber == camp)
                {
                    flag = true;
                    break;
                }
            }
            
            // A camp with no commander yet gets an AI commander, so its units can take turns.
            if (!flag)
            {
                Commanders.Add(new NaiveAiCommander(camp));
            }
            
            Unit unit = unitGenerator.CreatNewUnits(cell, camp, unitId);
            if (unit != null)
            {
                // The course angle turns the unit around the z axis only when the model display
                // setting is on.
                if (Singleton<DataManager>.getInstance().ClientSeting.UseModel())
                {
                    unit.transform.eulerAngles = new Vector3(0, 0, course);
                }
                // A summoned unit is registered like a spawned one: it joins the living list and
                // the full list, the info is refreshed, and the same three event handlers are
                // attached.
                Units.Add(unit);
                UnitsChange = true;
                AllUnits.Add(unit);
                Singleton<CombatInfoManager>.getInstance().RefreshGameRole();
                unit.UnitClicked += OnUnitClicked;
                unit.UnitDestroyed += OnUnitDestroyed;
                unit.UnitRetreated += OnUnitRetreated;
            }
        }

        public void CollectAllBox()
        {
            // Each cell's boxes move into the grid total and the cell count is reset, so a second
            // call adds nothing.
            if (Cells == null) return;
            foreach (var cell in Cells)
            {
                int box = cell.GetBoxNum();
                if (box > 0)
                {
                    boxNum += box;
                    cell.CostBox();
                }
            }
        }


        //客户端的原型播放设置
        private void Update()
        {
            // The setting flag is polled every frame and cleared first, so one change plays or
            // stops the music only once.
            if (Singleton<DataManager>.getInstance().ClientSeting.MusicSettingChange)
            {
                Singleton<DataManager>.getInstance().ClientSeting.MusicSettingChange = false;
                if (bgmAudioSource != null)
                {
                    if (Singleton<DataManager>.getInstance().ClientSeting.DisplayMusic)
                    {
                        bgmAudioSource.Play();
                    }
                    else
                    {
                        bgmAudioSource.Stop();
                    }
                }


            }


        }

        /// <summary>
        /// 显示引导
        /// </summary>
        private void ShowGuide()
        {
            // 训练战区
            if (Global.MainMeManager.MainPlayer.MyRoomType == Common.RoomType.Tutorial)
            {
                // 关闭自动
                if (Guide.CanShowGuide("OperateGuide04"))
                {
                    // In a tutorial this guide step switches to manual play and turns the attack
                    // check off before showing its dialog.
                    Singleton<DataManager>.getInstance().ClientSeting.PlayMode = PlayMode.Manual;
                    Singleton<DataManager>.getInstance().ClientSeting.ChangeAttackCheck(false);
                    NotifyDialogManager.ShowDialog(100120);
                }
            }
            // 主城战区
            else if (Global.MainMeManager.MainPlayer.MyRoomType == Common.RoomType.MainCity)
            {
                // 战区1-4图引导,优先级比较高
                if (Common.GuideD.Instance.TryGuide("MaintainGuide12"))
                {
                    // When this guide runs, the support guide is skipped.
                    return;
                }

                // 有助战单位
                if (Singleton<CombatInfoManager>.getInstance().HasSupport())
                {
                    Singleton<CoroutineService>.getInstance().Start(SupportGuide());
                    
                }
            }
           

        }

        private IEnumerator SupportGuide()
        {
            // The support guide check runs after a 30 millisecond wait.
            yield return new WaitForMilliseconds(30);

            // 助战单位第一次出现引导
            if (Guide.CanShowGuide("SupportGuide01"))
            {
                
            }
        }
        
        private void ShowOperaGuide()
        {
            // The hint is shown only in tutorial rooms, at the player's turn in round 2.
            if (Global.MainMeManager.MainPlayer.MyRoomType != Common.RoomType.Tutorial)
                return;

            if (roundNum != 2)
                return;

            if (Guide.CanShowGuide("OperateGuide11"))
            {
                NotifyDialogManager.ShowDialog(100130);
            }

        }
    }

    /// <summary>
    /// The game end event args.
    /// </summary>
    public class GameEndEventArgs : EventArgs
    {
        public int MapId;    // 地图 ID 
        public bool IsWin;
        /// <summary>
        /// Holds the grid box total as it stood when EndGame built the arguments, after any
        /// win-time collection.
        /// </summary>
        public int BoxNum;

        public GameEndEventArgs(int mapId, bool isWin, int boxNum)
        {
            MapId = mapId;
            IsWin = isWin;
            BoxNum = boxNum;
        }
    }
}
