/*
 * Plays battles inside the combat scene and checks the map, ships, screen text, rewards, AI
 * choices and the reloaded save. StartBattle logs in, and StartBattleRoom seeds Unity's random
 * generator, sets the room type, fleet and id the scene reads, opens the combat scene, closes
 * opening stories and returns the grid the combat manager holds. Ship and Hex find units and cells
 * by camp/order and offset coordinates, and Place puts a ship on a cell at once. Tap and RunUntil
 * wait for attacks and the AI turn to play out. Asserted hits, damage and AI moves rest on the
 * seed each test passes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ClientLogic;
using Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class CombatTests
    {
        /// <summary>
        /// Read afresh on each use, so it follows the player of the latest login.
        /// </summary>
        private static Player Player { get { return Global.MainMeManager.MainPlayer; } }

        /// <summary>
        /// Whatever battle the combat manager holds now; after another StartBattle it is the new
        /// grid.
        /// </summary>
        private static CellGrid Grid { get { return Singleton<CombatInfoManager>.getInstance().CurCombat; } }

        // Logs in, enters the room as its list (or the chapter map) sets it, and closes the opening story.
        private static CellGrid StartBattle(RoomType room, int id, int seed = 7, TeamType fleet = TeamType.Main)
        {
            GameRun.LogIn("captain");
            return StartBattleRoom(room, id, seed, fleet);
        }

        private static CellGrid StartBattleRoom(RoomType room, int id, int seed, TeamType fleet = TeamType.Main)
        {
            // Seeding first makes hit rolls, damage and AI moves repeat for a given seed, so each
            // test's numbers come from its seed.
            UnityEngine.Random.InitState(seed);
            Player.MyRoomType = room;
            Player.myTeamType = fleet;
            // Only the id field for the chosen room is set: Battle uses the chapter event id,
            // Ectype the instance id, and any other room the tutorial id.
            if (room == RoomType.Battle)
            {
                Player.MyEventId = id;
            }
            else if (room == RoomType.Ectype)
            {
                Player.MyEctypeId = id;
            }
            else
            {
                Player.MyTutorialId = id;
            }
            SceneService.Instance.ShowCombatScene();
            // Stories are looked for only after these frames, so the scene has had time to show
            // them.
            Host.Frames(5);
            CloseStories();
            return Grid;
        }

        private static void CloseStories()
        {
            // Each click closes one panel, so the loops run until none is found: event panels
            // first, then dialogs.
            while (Host.FindPath("StoryEvent(Clone)/ConfirmButton") != null)
            {
                GameRun.Click("StoryEvent(Clone)/ConfirmButton");
            }
            while (Host.FindPath("StoryDialog(Clone)/NotifyDialogNormal") != null)
            {
                GameRun.Click("StoryDialog(Clone)/NotifyDialogNormal");
            }
        }

        // The game's logic coroutines advance by wall-clock milliseconds, so frames run at their real pace here.
        private static void RunUntil(Func<bool> done, double seconds = 10)
        {
            // Paced is turned off before the assert, so a timeout doesn't leave later frames
            // paced. It gives up after the given seconds (10 by default) and fails with "timed
            // out".
            Engine.Paced = true;
            Stopwatch clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed.TotalSeconds < seconds)
            {
                Host.Frames(1);
            }
            Engine.Paced = false;
            Assert.True(done(), "timed out");
        }

        private static Unit Ship(int camp, int order)
        {
            // Ships are named UnitPrefab_{camp}_{order}. Camp 0 holds the player's ships (0_0 is
            // myRoles[0]) and camp 1 the enemies.
            return Host.FindPath("CombatField/UnitPrefab_" + camp + "_" + order).GetComponent<Unit>();
        }

        private static Cell Hex(int x, int y)
        {
            // Null when no cell has that offset, which would make the callers throw.
            return Grid.Cells.Find(c => c.OffsetCoord == new Vector2(x, y));
        }

        // The cell's highlighter is coloured (reachable, path, skill target) or clear.
        private static bool Marked(int x, int y)
        {
            // Only the alpha of the highlighter's colour counts, not which colour it is.
            return Hex(x, y).transform.Find("Highlighter").GetComponent<SpriteRenderer>().color.a > 0;
        }

        // Clicks and lets the attack that may follow play out.
        private static void Tap(string path)
        {
            GameRun.Click(path);
            // The 15 frames let the attack resolve before the next assertion reads Hp or ammo.
            Host.Frames(15);
        }

        // The confirmation box ignores clicks in its first 10 frames.
        private static void Confirm(string button = "mySureBtn")
        {
            Host.Frames(10);
            GameRun.Click(button);
            // The frames after the click let the chosen action take effect before checks.
            Host.Frames(10);
        }

        // Puts a ship on a cell at once, as the scripts' MoveTo does.
        private static void Place(Unit unit, int x, int y)
        {
            // Used for ships of both camps to set positions before the first click of a test.
            unit.Move(Hex(x, y), new List<Cell>(), false, true);
        }

        [Fact]
        public void BattleSceneHoldsMapShipsAndScreens()
        {
            CellGrid grid = StartBattle(RoomType.Ectype, 2001);
            // Instance 2001 has 48 cells, holds the flagship and two enemies in this order, and
            // puts the flagship on (0, 0).
            Assert.Equal("Combat", grid.gameObject.tag);
            Assert.Same(grid, GameObject.Find("CombatField/CellGrid").GetComponent<CellGrid>());
            Assert.NotNull(GameObject.FindGameObjectWithTag("MainCamera"));
            Assert.Equal(48, grid.Cells.Count);
            Assert.Equal(new[] { "远航号", "敌方驱逐舰", "敌方战列舰" }, grid.Units.Select(u => u.Role.Name));
            Assert.Equal(new Vector2(0, 0), Ship(0, 0).Cell.OffsetCoord);
            Assert.Same(Player.myRoles[0], Ship(0, 0).Role);
            string screen = Host.Show();
            // Host.Show lists objects as "path [Component] \"text\""; the checks match lines of
            // that form.
            Assert.Contains("CombatGui(Clone)/BattleName [Text] \"资源海域\"", screen);
            Assert.Contains("CombatGui(Clone)/RoundNum [Text] \"第1回合\"", screen);
            Assert.Contains(screen.Split('\n'), l => l.StartsWith("HUDGui/HudTemplate(Clone)") && l.EndsWith("/Name [Text] \"敌方战列舰\""));
            Assert.True(Player.InCombat);
        }

        [Fact]
        public void SupportFireStrikesTheEnemiesAroundTheChosenCellOnce()
        {
            GameRun.LogIn("captain");
            // Completing 1002 first lets the chapter's end battle 1003 be entered; seed 3 fixes
            // its outcome.
            Player.AddCompletedEvent(1002);
            StartBattleRoom(RoomType.Battle, 1003, 3);
            Place(Ship(0, 0), 5, 0);
            Place(Ship(1, 1), 7, 4);
            // The support fire skill asks for a cell and then for confirmation. Enemies around (6,
            // 0) drop to 50 and 60 Hp.
            GameRun.Click("SkillGui(Clone)/Parent/ButtonTemplate(Clone)");
            Assert.Contains("ConsoleText [Text] \"请选择支援火炮的攻击位置\"", Host.Show());
            GameRun.Click("Hex_6_0");
            Assert.Contains("Confirmation_s(Clone)/myText [Text] \"是否攻击当前区域？\"", Host.Show());
            Confirm();
            Assert.Equal(50, Ship(1, 0).Hp);
            Assert.Equal(60, Ship(1, 1).Hp);
            // The skill's button is gone after one use, and the adjacent flagship keeps its 120
            // Hp.
            Assert.Null(Host.FindPath("SkillGui(Clone)/Parent/ButtonTemplate(Clone)"));
            Assert.Equal(120, Ship(0, 0).Hp);
        }

        [Fact]
        public void WinningTheChapterEndBattleShowsSpoilsAdvancesTheChapterAndSaves()
        {
            GameRun.LogIn("captain");
            // Both fleets fight. Each enemy is put next to a ship with 1 Hp, so one shot sinks it.
            StartBattleRoom(RoomType.Battle, 1003, 1, TeamType.All);
            long ammo = Player.GetPropertyAmount(5);
            int cannons = Player.myEquipList.Where(e => e.ClassId == 1001).Sum(e => e.Amount);
            Place(Ship(1, 0), 2, 0);
            Place(Ship(1, 1), 1, 2);
            Ship(1, 0).Hp = 1;
            Ship(1, 1).Hp = 1;
            // The first click selects a ship and the second makes it act where it stands, firing
            // at the enemy beside it.
            GameRun.Click("UnitPrefab_0_0");
            Tap("UnitPrefab_0_0");
            GameRun.Click("UnitPrefab_0_1");
            Tap("UnitPrefab_0_1");
            string screen = Host.Show();
            Assert.Contains("VictorySpoilsGui(Clone)/EndInfoText [Text] \"胜利！\"", screen);
            // The win shows 51 of ammo (property 5) as Spoils1, and its button opens an info box.
            Assert.Contains("VictorySpoilsGui(Clone)/Spoils1/CounText [Text] \"51\"", screen);
            GameRun.Click("Spoils1/SpoilsButton");
            Assert.Contains("Confirmation_ok(Clone)/myText [Text] \"修理舰船与改造时消耗\"", Host.Show());
            Confirm("Confirmation_ok(Clone)/mySureBtn");
            // Spoils are paid: ammo +51 and one more cannon (equipment class 1001). Event 1003 and
            // main chapter 1 are recorded, and the combat flag is cleared.
            Assert.Equal(ammo + 51, Player.GetPropertyAmount(5));
            Assert.Equal(cannons + 1, Player.myEquipList.Where(e => e.ClassId == 1001).Sum(e => e.Amount));
            Assert.Contains(1003, Player.completedEvents);
            Assert.Equal(1, Player.MyCompletedMainChapter);
            Assert.False(Player.InCombat);

            // Leaving goes to the chapter room with ChapterFinish open. The reloaded save holds
            // the event, the chapter and the flagship's remaining ammo of 96.
            Confirm("EndButton");
            Assert.Equal(RoomType.Chapter, Player.MyRoomType);
            Assert.Contains("ChapterFinish(Clone)/CancelButton [Button]", Host.Show());
            MyGameSaveD.Instance.Init();
            MySavePlayer save = MyGameSaveD.Instance.GetMySaveCharacter("captain");
            Assert.Contains(1003, save.completedEvents);
            Assert.Equal(1, save.MyCompletedMainChapter);
            Assert.Equal(96, save.myRolesInfo[0].RemainderAmmo);
        }

        [Fact]
        public void TutorialFromItsListFightsWithTheMainFleetAndFleeingReturnsToTheList()
        {
            GameRun.LogIn("captain");
            GameRun.Click("EnterCombatBtn");
            GameRun.Click("myTutorialGuiBtn");
            GameRun.Click("templateItem(Clone)/ItemButton");
            // Entering from the tutorial list shows the tutorial's opening story, which
            // CloseStories dismisses.
            Confirm();
            Assert.Contains("StoryEvent(Clone)/Content [Text] \"训练开始，先移动舰船再发起攻击。\"", Host.Show());
            CloseStories();
            Assert.Equal(new[] { "远航号", "敌方驱逐舰" }, Grid.Units.Select(u => u.Role.Name));
            // The tutorial fields only the flagship against one destroyer, and Player.InCombat
            // stays false, unlike in the instance battle above.
            Assert.False(Player.InCombat);

            // Fleeing counts as a defeat with no spoils and returns to the tutorial list. The room
            // becomes Chapter, and the save records 1 tutorial attempt.
            GameRun.Click("BackButton");
            Assert.Contains("VictorySpoilsGui(Clone)/EndInfoText [Text] \"失败\"", Host.Show());
            Assert.DoesNotContain("Spoils0", Host.Show());
            Confirm("EndButton");
            Assert.Contains("TutorialGui(Clone)/myItemParent/templateItem(Clone)/ItemButton/NameText [Text] \"基础训练\"", Host.Show());
            Assert.Equal(RoomType.Chapter, Player.MyRoomType);
            MyGameSaveD.Instance.Init();
            Assert.Equal(1, MyGameSaveD.Instance.GetMySaveCharacter("captain").MyTutorialLimit);
        }

        [Fact]
        public void EndingTheTurnLetsTheEnemyCloseInAndFire()
        {
            StartBattle(RoomType.Ectype, 2001, 2);
            // Ending the turn starts the enemy phase; RunUntil waits for player 0's turn to come
            // back.
            GameRun.Click("EndTurnButton");
            Assert.Contains("RoundChange(Clone)/RoundNameText [Text] \"敌方阶段\"", Host.Show());
            RunUntil(() => Grid.CurrentPlayerNumber == 0);
            Host.Frames(5);
            string screen = Host.Show();
            Assert.Contains("CombatGui(Clone)/RoundNum [Text] \"第2回合\"", screen);
            Assert.Contains("RoundChange(Clone)/RoundNameText [Text] \"玩家阶段\"", screen);
            // Seed 2 has both enemies move left of column 7 and hit the flagship. The new round
            // restores 3 movement points and 1 action point.
            Assert.True(Ship(1, 0).Cell.OffsetCoord.x < 7 && Ship(1, 1).Cell.OffsetCoord.x < 7);
            Assert.True(Ship(0, 0).Hp < 120);
            Assert.Equal(3, Ship(0, 0).MovementPoints);
            Assert.Equal(1, Ship(0, 0).ActionPoints);
        }

        [Fact]
        public void LosingTheLastShipEndsInDefeatAndReturnsToTheInstanceList()
        {
            StartBattle(RoomType.Ectype, 2001, 2);
            // With the flagship at 1 Hp, the enemy's turn sinks it and leaves no camp 0 ship.
            Ship(0, 0).Hp = 1;
            GameRun.Click("EndTurnButton");
            RunUntil(() => Host.FindPath("VictorySpoilsGui(Clone)/EndButton") != null);
            Assert.Contains("VictorySpoilsGui(Clone)/EndInfoText [Text] \"失败\"", Host.Show());
            Assert.DoesNotContain(Grid.Units, u => u.CommanderNumber == 0);
            // After defeat the result screen returns to the instance list, and the role's Hp of 0
            // is kept on the player's role.
            Confirm("EndButton");
            Assert.Contains("EctypeGui(Clone)/myReturnBtn", Host.Show());
            Assert.Equal(0, Player.myRoles[0].Hp);
        }

        [Fact]
        public void ControlModesAndSettingsDecideHowMovesAndAttacksAreConfirmed()
        {
            StartBattle(RoomType.Ectype, 2001, 4);
            // The same ClientSetting object is read after each settings change below.
            ClientSetting setting = Singleton<DataManager>.getInstance().ClientSeting;
            Place(Ship(1, 0), 4, 0);

            // Manual without the attack check: the click on the target attacks at once.
            GameRun.Click("SettingBtn");
            // With the attack check off (attackCheck 0), clicking the enemy after the move fires
            // at once: 60 Hp drops to 20, and the action point is spent.
            GameRun.Click("Settings(Clone)/AttackCheckToggle");
            Assert.Equal(0, setting.attackCheck);
            GameRun.Click("Settings(Clone)/CloseBtn");
            GameRun.Click("UnitPrefab_0_0");
            GameRun.Click("Hex_1_0");
            Tap("UnitPrefab_1_0");
            Assert.Equal(20, Ship(1, 0).Hp);
            Assert.Equal(0, Ship(0, 0).ActionPoints);

            // Move and auto attack, with the move previewed first (double confirm).
            StartBattle(RoomType.Ectype, 2001, 4);
            Place(Ship(1, 0), 4, 0);
            Hex(1, 0).AddBox();
            // In manual move + auto attack, the cell click only previews. The ship shows on (1, 0)
            // with 3 points, the enemy keeps 60 Hp, and the box isn't counted.
            GameRun.Click("ModeBtn");
            Assert.Contains("ModeText [Text] \"手动移动+自动攻击\"", Host.Show());
            GameRun.Click("UnitPrefab_0_0");
            GameRun.Click("Hex_1_0");
            Assert.Equal(new Vector2(1, 0), Ship(0, 0).Cell.OffsetCoord);
            Assert.Equal(3, Ship(0, 0).MovementPoints);
            Assert.Equal(60, Ship(1, 0).Hp);
            Assert.Equal(0, Grid.BoxNum);
            // Clicking the ship commits: its points go to 0, the auto attack takes the enemy to
            // 40, and the box is picked up (BoxNum 1).
            Tap("UnitPrefab_0_0");
            Assert.Equal(0, Ship(0, 0).MovementPoints);
            Assert.Equal(40, Ship(1, 0).Hp);
            Assert.Equal(1, Grid.BoxNum);

            // Without the double confirm the click on the cell moves and attacks.
            StartBattle(RoomType.Ectype, 2001, 4);
            Place(Ship(1, 0), 4, 0);
            // Turning off MoveToggle (the double confirm) makes a single cell click both move the
            // ship and attack: enemy to 40, action point spent.
            GameRun.Click("ModeBtn");
            GameRun.Click("SettingBtn");
            GameRun.Click("Settings(Clone)/MoveToggle");
            GameRun.Click("Settings(Clone)/CloseBtn");
            GameRun.Click("UnitPrefab_0_0");
            Tap("Hex_1_0");
            Assert.Equal(new Vector2(1, 0), Ship(0, 0).Cell.OffsetCoord);
            Assert.Equal(40, Ship(1, 0).Hp);
            Assert.Equal(0, Ship(0, 0).ActionPoints);

            // Auto, chosen before the battle, plays the player's side too: here it sinks the last enemy.
            GameRun.LogIn("captain");
            GameRun.Click("OpenSettingBtn");
            GameRun.Click("Settings(Clone)/PlayMode/AutoToggle");
            GameRun.Click("Settings(Clone)/CloseBtn");
            StartBattleRoom(RoomType.Tutorial, 3001, 4);
            Assert.Contains("ModeText [Text] \"全自动战斗\"", Host.Show());
            Place(Ship(1, 0), 2, 0);
            Ship(1, 0).Hp = 1;
            RunUntil(() => Host.FindPath("VictorySpoilsGui(Clone)/EndInfoText") != null);
            Assert.Contains("VictorySpoilsGui(Clone)/EndInfoText [Text] \"胜利！\"", Host.Show());
        }

        [Fact]
        public void SelectingAShipMarksItsReachableCellsAndTheEnemiesInRange()
        {
            StartBattle(RoomType.Ectype, 2001);
            // An enemy on (3, 0) is in cannon range, so selecting the flagship marks it as a
            // reachable enemy; the other enemy is not.
            Place(Ship(1, 0), 3, 0);
            GameRun.Click("UnitPrefab_0_0");
            Assert.IsType<UnitStateMarkedAsSelected>(Ship(0, 0).UnitState);
            Assert.IsType<UnitStateMarkedAsReachableEnemy>(Ship(1, 0).UnitState);
            Assert.IsNotType<UnitStateMarkedAsReachableEnemy>(Ship(1, 1).UnitState);
            // Reach is 3 steps of free water. (3, 0) is taken, (3, 1) is land and (4, 0) is 4
            // steps away, so none of them is marked.
            Assert.True(Marked(0, 0) && Marked(1, 0) && Marked(2, 0) && Marked(2, 2));
            Assert.False(Marked(3, 0), "taken by the enemy");
            Assert.False(Marked(3, 1), "land");
            Assert.False(Marked(4, 0), "4 steps away");
            Assert.Contains("CombatGui(Clone)/UnitInfo/Move [Text] \"3/3\"", Host.Show());

            // Clicking the background hides the unit info but keeps the ship selected.
            GameRun.Click("BgButton");
            Assert.IsType<UnitStateMarkedAsSelected>(Ship(0, 0).UnitState);
            Assert.DoesNotContain("UnitInfo/Move", Host.Show());
        }

        [Fact]
        public void InspectingAnEnemyShowsItsInfoUntilACellIsClicked()
        {
            StartBattle(RoomType.Ectype, 2001);
            // Clicking an enemy with nothing selected shows its Hp and ammo. A cell click then
            // clears the info without moving the flagship.
            GameRun.Click("UnitPrefab_1_1");
            string screen = Host.Show();
            Assert.Contains("UnitInfo/Name [Text] \"敌方战列舰\"", screen);
            Assert.Contains("UnitInfo/Hp [Text] \"100/100\"", screen);
            Assert.Contains("UnitInfo/Ammo [Text] \"80/80\"", screen);
            GameRun.Click("Hex_1_0");
            Assert.DoesNotContain("UnitInfo/Name", Host.Show());
            Assert.Equal(new Vector2(0, 0), Ship(0, 0).Cell.OffsetCoord);
        }

        [Fact]
        public void MovingAShipSpendsItsPointsAndPicksUpTheBoxThere()
        {
            StartBattle(RoomType.Ectype, 2001);
            // A box on (2, 1) is collected only when the move is committed, as the counter shows.
            Hex(2, 1).AddBox();
            GameRun.Click("UnitPrefab_0_0");
            // The cell click places the ship but keeps 3 points; clicking the ship again commits
            // it. Points and action go to 0, the cells swap taken state, and the box counter
            // becomes 1.
            GameRun.Click("Hex_2_1");
            Assert.Equal(new Vector2(2, 1), Ship(0, 0).Cell.OffsetCoord);
            Assert.Equal(3, Ship(0, 0).MovementPoints);
            Assert.Contains("CombatGui(Clone)/BoxNum [Text] \"0\"", Host.Show());
            GameRun.Click("UnitPrefab_0_0");
            Assert.Equal(0, Ship(0, 0).MovementPoints);
            Assert.Equal(0, Ship(0, 0).ActionPoints);
            Assert.True(Hex(2, 1).IsTaken);
            Assert.False(Hex(0, 0).IsTaken);
            string screen = Host.Show();
            Assert.Contains("CombatGui(Clone)/BoxNum [Text] \"1\"", screen);
            // With every ship done, the game offers to end the turn.
            Assert.Contains("Confirmation_s(Clone)/myText [Text] \"舰队行动完毕\\n是否结束该回合？\"", screen);
        }

        [Fact]
        public void AttackingAfterTheConfirmationDamagesTheTargetAndSpendsAmmo()
        {
            StartBattle(RoomType.Ectype, 2001, 4);
            Place(Ship(1, 0), 4, 0);
            GameRun.Click("UnitPrefab_0_0");
            // After the move, clicking the enemy asks for confirmation, because the attack check
            // is on by default.
            GameRun.Click("Hex_1_0");
            GameRun.Click("UnitPrefab_1_0");
            Assert.Contains("Confirmation_s(Clone)/myText [Text] \"舰炮 能够击穿敌方驱逐舰驱逐舰，是否攻击？\"", Host.Show());
            Confirm();
            Assert.Equal(new Vector2(1, 0), Ship(0, 0).Cell.OffsetCoord);
            Assert.Equal(96, Ship(0, 0).AmmoCount);
            Assert.Equal(0, Ship(0, 0).ActionPoints);
            // 4 rounds fired, 2 hits that penetrate at 20 each: 60 - 40 = 20 Hp. Ammo drops to 96.
            Assert.Equal(20, Ship(1, 0).Hp);
            Assert.Contains("ConsoleText [Text] \"远航号 单装主炮 向 敌方驱逐舰 开火4发， 命中2发并击穿， 每发伤害20\"", Host.Show());

            // The battle log lists the lines in order, the enemy's reply after the attack.
            Confirm();
            RunUntil(() => Grid.CurrentPlayerNumber == 0);
            Host.Frames(10);
            Transform log = Host.FindPath("CombatGui(Clone)/Consoleview/Content").transform;
            string[] lines = Enumerable.Range(0, log.childCount).Select(i => log.GetChild(i).Find("Text").GetComponent<Text>().text).ToArray();
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("远航号 单装主炮 向 敌方驱逐舰", lines[0]);
            Assert.All(lines.Skip(1), l => Assert.Contains(" 向 远航号 开火", l));
        }

        [Fact]
        public void PathsGoAroundLandAndTakenCellsAndAMoveCostsTheWholePath()
        {
            StartBattle(RoomType.Ectype, 2001);
            Unit ship = Ship(0, 0);
            Place(ship, 3, 2);
            // From (3, 2) to (3, 0) the path is 3 cells listed from the destination, around the
            // land at (3, 1), and without the start cell.
            List<Cell> path = ship.FindPath(Grid.MapCellContainer, Hex(3, 0), 0, ship.Role.MoveType);
            Assert.Equal(3, path.Count);
            Assert.Same(Hex(3, 0), path[0]);
            Assert.DoesNotContain(Hex(3, 1), path);
            Assert.DoesNotContain(Hex(3, 2), path);

            // A move needs points for the whole path: with 2 points for 3 cells the ship stays
            // put, and with 3 it arrives and spends them all.
            ship.MovementPoints = 2;
            ship.Move(Hex(3, 0), path);
            Assert.Same(Hex(3, 2), ship.Cell);
            ship.MovementPoints = 3;
            ship.Move(Hex(3, 0), path);
            Host.Frames(5);
            Assert.Same(Hex(3, 0), ship.Cell);
            Assert.Equal(0, ship.MovementPoints);

            // Reach counts steps through free water: an enemy ship blocks its cell and what lies only behind it.
            Place(ship, 0, 0);
            Place(Ship(1, 0), 1, 0);
            Place(Ship(1, 1), 0, 1);
            List<Cell> reach = ship.FindAvailableCell(Grid.MapCellContainer, 3);
            Assert.Equal(new[] { Hex(0, 0) }, reach);
            // With one enemy gone, 2 steps reach (0, 2), but neither the enemy's cell nor (2, 0)
            // behind it. Land (3, 1) stays out even with 3 steps.
            Place(Ship(1, 1), 5, 5);
            reach = ship.FindAvailableCell(Grid.MapCellContainer, 2);
            Assert.Contains(Hex(0, 2), reach);
            Assert.DoesNotContain(Hex(1, 0), reach);
            Assert.DoesNotContain(Hex(2, 0), reach);
            Assert.DoesNotContain(Hex(3, 1), ship.FindAvailableCell(Grid.MapCellContainer, 3));
            // The circle range for deep water from (4, 0) also leaves out the enemy's cell at (1,
            // 0), though it lies 3 steps away.
            Assert.DoesNotContain(Hex(1, 0), Grid.MapCellContainer.GetCircleRangeCells(Hex(4, 0), 3, MoveType.DeepWater));
        }

        [Fact]
        public void AttackRangesAmmoDodgeAirControlAndDamageFormulas()
        {
            StartBattle(RoomType.Ectype, 2001);
            Unit ship = Ship(0, 0);
            EquipMent cannon = ship.Role.myEquipMents.Values.First();
            Place(Ship(1, 0), 3, 0);
            Place(Ship(1, 1), 4, 0);
            // The cannon hits at distances 1 to 3, so the enemy on (3, 0) can be attacked and the
            // one on (4, 0) cannot.
            Assert.True(ship.IsUnitAttackable(Ship(1, 0), cannon));
            Assert.False(ship.IsUnitAttackable(Ship(1, 1), cannon));
            Assert.Equal(Grid.Cells.Where(c => Hex(0, 0).GetDistance(c) >= 1 && Hex(0, 0).GetDistance(c) <= 3),
                Grid.MapCellContainer.GetAttackCells((BattleHexagon)Hex(0, 0), cannon));
            // Line range needs a straight line of at most 3 cells and excludes the cell itself.
            Assert.True(Hex(0, 0).IsInLineRange(Hex(0, 3), 3));
            Assert.False(Hex(0, 0).IsInLineRange(Hex(2, 2), 3));
            Assert.False(Hex(0, 0).IsInLineRange(Hex(0, 0), 3));

            // No ammo, no shot; a target that dodges everything takes no hit.
            ship.AmmoCount = 0;
            GameRun.Click("UnitPrefab_0_0");
            Tap("UnitPrefab_0_0");
            Assert.Contains("ConsoleText [Text] \"远航号弹药不足，单装主炮无法攻击\"", Host.Show());
            Assert.Equal(60, Ship(1, 0).Hp);
            StartBattle(RoomType.Ectype, 2001);
            Place(Ship(1, 0), 1, 0);
            // Dodge of 100000 makes all 4 rounds miss: Hp stays 60, yet ammo still drops to 96.
            Ship(1, 0).TmpDodge = 100000;
            GameRun.Click("UnitPrefab_0_0");
            Tap("UnitPrefab_0_0");
            Assert.Contains("命中0发", Host.Show());
            Assert.Equal(60, Ship(1, 0).Hp);
            Assert.Equal(96, Ship(0, 0).AmmoCount);

            // Air control: each side's share of the total, plus 0.2; 1 when neither side has planes.
            Assert.Equal(1f, Grid.MyActrlRatio);
            Grid.MyTotalActrl = 30;
            Grid.EnemyTotalActrl = 10;
            // 30/(30+10) = 0.75 + 0.2 = 0.95 for the player and 10/40 = 0.25 + 0.2 = 0.45 for the
            // enemy; the screen shows the latter as 45%.
            Assert.Equal(0.95f, Grid.MyActrlRatio, 3);
            Assert.Equal(0.45f, Grid.EnemyActrlRatio, 3);
            Assert.Contains("CombatGui(Clone)/MyTotalActrl [Text] \"我方制空 30\"", Host.Show());
            Assert.Contains("CombatGui(Clone)/EnemyActrlRatio [Text] \"45%\"", Host.Show());

            // Per-hit damage by the weapon type's statement: (MaxHp, Bays, attack, defence, atrop, own Hp, own speed).
            Func<int, DamageFormulaPara, int> formula = (n, p) => (int)FormulaD.Instance.InvokeFormula("DamageFormula" + n, p);
            Assert.Equal(25, formula(1, new DamageFormulaPara(100, 4, 12, 5, 0, 0, 0)));
            // The same attack and defence can yield very different results across formulas, e.g.
            // 25 with formula 1 against 49 with formula 2.
            Assert.Equal(1, formula(1, new DamageFormulaPara(100, 4, 6, 8, 0, 0, 0)));
            Assert.Equal(49, formula(2, new DamageFormulaPara(100, 4, 12, 5, 0, 0, 0)));
            Assert.Equal(50, formula(2, new DamageFormulaPara(100, 4, 20, 5, 0, 0, 0)));
            Assert.Equal(200, formula(3, new DamageFormulaPara(100, 4, 20, 5, 0, 0, 0)));
            Assert.Equal(28, formula(4, new DamageFormulaPara(100, 4, 10, 5, 30, 0, 0)));
            Assert.Equal(70, formula(5, new DamageFormulaPara(100, 4, 20, 5, 30, 0, 0)));
            Assert.Equal(30, formula(6, new DamageFormulaPara(100, 4, 20, 5, 0, 120, 5)));
            Assert.Equal(400, formula(7, new DamageFormulaPara(100, 4, 20, 5, 0, 0, 0)));
            Assert.Equal(80, formula(8, new DamageFormulaPara(100, 4, 20, 5, 0, 0, 0)));
        }

        [Fact]
        public void EachAiStrategyPicksItsTarget()
        {
            StartBattle(RoomType.Ectype, 2001, 1, TeamType.All);
            // Set-up to tell the strategies apart: the flagship is hurt (50 Hp), the escort is
            // moved to (4, 0) near the enemies, the battleship is hurt (70), and the destroyer is
            // short of ammo (10).
            Unit flagship = Ship(0, 0), escort = Ship(0, 1), destroyer = Ship(1, 0), battleship = Ship(1, 1);
            flagship.Hp = 50;
            battleship.Hp = 70;
            destroyer.AmmoCount = 10;
            Place(escort, 4, 0);
            List<Unit> players = new List<Unit> { flagship, escort };
            List<Unit> enemies = new List<Unit> { destroyer, battleship };
            Func<AiStrategyType, IAiStrategy> ai = t => AiStrategyContext.getInstance().GetUnitByStrategyType(t);

            Assert.Same(escort, ai(AiStrategyType.Frank).GetMoveTarget(destroyer, players, enemies));
            Assert.Same(flagship, ai(AiStrategyType.WarmBlood).GetAttackTarget(destroyer, players));
            Assert.Same(escort, ai(AiStrategyType.Ruthless).GetMoveTarget(destroyer, players, enemies));
            Assert.Same(escort, ai(AiStrategyType.Intrepid).GetAttackTarget(destroyer, players));
            Assert.Same(flagship, ai(AiStrategyType.Cautious).GetMoveTarget(destroyer, players, enemies));
            Assert.Same(escort, ai(AiStrategyType.Fearless).GetAttackTarget(destroyer, players));
            Assert.Same(flagship, ai(AiStrategyType.Understand).GetMoveTarget(destroyer, players, enemies));
            Assert.Same(flagship, ai(AiStrategyType.Incisive).GetAttackTarget(destroyer, players));
            Assert.Same(escort, ai(AiStrategyType.Sophisticated).GetMoveTarget(destroyer, players, enemies));
            // Service, Supply and Tarrison pick ships of the enemies' own side, such as the
            // battleship or the destroyer, not player ships.
            Assert.Same(battleship, ai(AiStrategyType.Service).GetMoveTarget(destroyer, players, enemies));
            Assert.Same(destroyer, ai(AiStrategyType.Supply).GetMoveTarget(battleship, players, enemies));
            Assert.Same(battleship, ai(AiStrategyType.Tarrison).GetMoveTarget(battleship, players, enemies));
            // Timid and Frank attack choices come from the random generator, so only membership in
            // the player list is checked.
            Assert.Contains(ai(AiStrategyType.Timid).GetMoveTarget(destroyer, players, enemies), players);
            Assert.Contains(ai(AiStrategyType.Frank).GetAttackTarget(destroyer, players), players);
            // Ties keep the first unit; no candidates, no target.
            escort.Hp = 50;
            Assert.Same(flagship, ai(AiStrategyType.Cautious).GetAttackTarget(destroyer, players));
            Assert.Null(ai(AiStrategyType.Cautious).GetAttackTarget(destroyer, new List<Unit>()));
        }

        [Fact]
        public void TimidShipsFleeAndGarrisonsHoldTheirCellOnTheAiTurn()
        {
            StartBattle(RoomType.Ectype, 2001);
            // On the AI turn the Timid destroyer sails to 8 cells from the flagship, the Tarrison
            // battleship stays on (7, 1), and neither fires.
            Ship(1, 0).Role.AiType = AiStrategyType.Timid;
            Ship(1, 1).Role.AiType = AiStrategyType.Tarrison;
            GameRun.Click("EndTurnButton");
            RunUntil(() => Grid.CurrentPlayerNumber == 0);
            Assert.Equal(8, Ship(1, 0).Cell.GetDistance(Ship(0, 0).Cell));
            Assert.Equal(new Vector2(7, 1), Ship(1, 1).Cell.OffsetCoord);
            Assert.Equal(120, Ship(0, 0).Hp);
        }

        [Fact]
        public void ShipsBeyondTheStartCellsTakeTheFreeCellsNearestTheLastOne()
        {
            GameRun.LogIn("captain");
            for (int i = 0; i < 5; i++)
            {
                // Five extra roles give six player ships, more than the start cells of map 2002
                // can hold.
                Player.myRoles.Add(new Role(new RoleCreateInfo("102", 1, 0)) { myPlayer = Player });
            }
            CellGrid grid = StartBattleRoom(RoomType.Ectype, 2002, 1);
            List<Cell> cells = grid.Units.Where(u => Player.myRoles.Contains(u.Role)).Select(u => u.Cell).ToList();
            Assert.Equal(6, cells.Distinct().Count());
            // The first four ships take StartCells[0] in order; the other two stand on distinct
            // free cells next to (7, 1).
            Assert.Equal(grid.hexagonalHexGridGenerator.StartCells[0], cells.Take(4));
            Assert.All(cells.Skip(4), c => Assert.Equal(1, c.GetDistance(Hex(7, 1))));
        }

        [Fact]
        public void TheBattleEndsOnlyWhenASingleCampIsLeft()
        {
            StartBattle(RoomType.Ectype, 2001, 1, TeamType.All);
            EquipMent cannon = Ship(0, 0).Role.myEquipMents.Values.First();
            // A third camp (commander 2) is summoned on (5, 5) with role 301.
            Grid.Summon(2, 5, 5, 301);
            Unit third = Grid.Units.Last();
            Assert.Equal(2, third.CommanderNumber);
            // Sunk by no ship (as by support fire): each enemy's experience is shared by the player's ships.
            Ship(1, 0).Defend(null, cannon, 999);
            Ship(1, 1).Defend(null, cannon, 999);
            Host.Frames(5);
            // Sinking camp 1 alone does not end the battle, because camp 2 remains. The third
            // sinking ends it in a win with Spoils1 only.
            Assert.Null(Host.FindPath("VictorySpoilsGui(Clone)/EndInfoText"));
            Assert.Equal(15 + 40, Player.myRoles[0].Exp);
            Assert.Equal(15 + 40, Player.myGuardRoles[0].Exp);
            third.Defend(null, cannon, 999);
            Host.Frames(5);
            string screen = Host.Show();
            Assert.Contains("VictorySpoilsGui(Clone)/EndInfoText [Text] \"胜利！\"", screen);
            Assert.Contains("VictorySpoilsGui(Clone)/Spoils1", screen);
            Assert.DoesNotContain("VictorySpoilsGui(Clone)/Spoils2", screen);
            Assert.True(Grid.WinTheGame);
        }

        [Fact]
        public void ASunkEnemyLeavesABoxThatRewardsEvenAFlight()
        {
            StartBattle(RoomType.Ectype, 2001, 1, TeamType.All);
            Place(Ship(1, 0), 1, 0);
            Ship(1, 0).Hp = 1;
            GameRun.Click("UnitPrefab_0_0");
            // Sinking the 1 Hp enemy leaves a box on its cell (1, 0). Only the flagship, which
            // fired, gets experience (30).
            Tap("UnitPrefab_0_0");
            Assert.Equal(1, Hex(1, 0).GetBoxNum());
            Assert.Equal(30, Player.myRoles[0].Exp);
            Assert.Equal(0, Player.myGuardRoles[0].Exp);

            // The escort moves onto that cell and commits, which collects the box (BoxNum 1).
            GameRun.Click("UnitPrefab_0_1");
            GameRun.Click("Hex_1_0");
            GameRun.Click("UnitPrefab_0_1");
            Assert.Contains("CombatGui(Clone)/BoxNum [Text] \"1\"", Host.Show());
            long ammo = Player.GetPropertyAmount(5);
            // Fleeing is a defeat, yet the collected box still pays 72 ammo as Spoils0, and no
            // Spoils1 is shown.
            GameRun.Click("BackButton");
            string screen = Host.Show();
            Assert.Contains("VictorySpoilsGui(Clone)/EndInfoText [Text] \"失败\"", screen);
            Assert.Contains("VictorySpoilsGui(Clone)/Spoils0/CounText [Text] \"72\"", screen);
            Assert.DoesNotContain("VictorySpoilsGui(Clone)/Spoils1", screen);
            Assert.Equal(ammo + 72, Player.GetPropertyAmount(5));
        }
    }
}
