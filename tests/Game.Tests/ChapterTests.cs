/*
 * Drives the client through its battle menu and chapter map by logging in, clicking UI object
 * paths and then checking the player's state, GUI text and the reloaded save. The helpers read the
 * current main player, read the text at a path, and wrap the clicks that must wait out the frames
 * in which dialogs ignore input. Tests of the map rules skip the menu. BuildMap builds a CellGrid
 * from an inline TextMap and puts both fleets on the home cell, and Node then makes event nodes on
 * chosen cells. Several tests set player fields directly before clicking, so later results depend
 * on that order.
 */
using System;
using System.Linq;
using ClientLogic;
using Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The battle menu (chapters, instances, tutorials), the chapter map and its sorties, and what the chapter offers.
    public class ChapterTests
    {
        /// <summary>
        /// Read afresh on each use, so it follows whatever player the latest GameRun.LogIn or
        /// GameRun.Boot set up.
        /// </summary>
        private static Player Me { get { return Global.MainMeManager.MainPlayer; } }

        /// <summary>
        /// Fuel is property 3: CostItem(3, …) takes from it, and the move costs are checked against
        /// it. The tests start from 2000.
        /// </summary>
        private static int Fuel { get { return Me.GetPropertyAmount(3); } }

        private static string Text(string path)
        {
            // The NotNull check fails the test at the missing path, instead of a later null
            // dereference; the object must also carry a UI Text.
            GameObject go = Host.FindPath(path);
            Assert.NotNull(go);
            return go.GetComponent<Text>().text;
        }

        private static bool Opened(string guiName)
        {
            // False both for a GUI the manager does not hold and for one that exists but is
            // closed, so a test can check that a screen was left.
            BaseGui gui = GuiManager.Instance.GetGui(guiName);
            return gui != null && gui.IsOpened;
        }

        // Dialogs and guides ignore clicks in the first 10 frames after they are filled.
        private static void Confirm(string path = "mySureBtn")
        {
            // If the click came inside the 10-frame ignore window, the dialog would stay open and
            // the next step would act on the wrong screen.
            Host.Frames(10);
            GameRun.Click(path);
        }

        private static void EnterChapter()
        {
            // Ends on the map of the first chapter entry (Item0), which is chapter 1-1, as the map
            // test checks.
            GameRun.LogIn("captain");
            GameRun.Click("EnterCombatBtn");
            GameRun.Click("Item0/myBackGround");
        }

        // Clicks an event node, sets the fleet toggles that are named, and confirms the sortie.
        private static void Sortie(string node, params string[] toggles)
        {
            // The node click opens the sortie info; each toggle click after it changes the fleet
            // choice, so with no toggles both fleets sail.
            GameRun.Click(node);
            foreach (string toggle in toggles)
            {
                GameRun.Click(toggle);
            }
            Confirm();
        }

        // Enters the room of a list's row, flees the battle and comes back to the list.
        private static void FightAndFlee(string row)
        {
            GameRun.Click(row);
            // A room's list asks for confirmation before entering; Confirm waits out the box's
            // ignore window.
            Confirm("Confirmation_s(Clone)/mySureBtn");
            FleeToTheList();
        }

        // Flees the battle; the result screen's button leads back to the room's list.
        private static void FleeToTheList()
        {
            // The result screen's EndButton also goes through Confirm, because that screen ignores
            // clicks for its first frames as well.
            GameRun.Click("BackButton");
            Confirm("EndButton");
        }

        // A map read from the given lines instead of a map file.
        private class TextMap : HexagonalHexGridGenerator
        {
            public string[] Lines;

            /// <summary>
            /// Returns the rows exactly as assigned, so Lines must be set before the generator
            /// reads the map; BuildMap sets it before running the frame.
            /// </summary>
            protected override string[] ReadMap(CellGrid cellGrid)
            {
                return Lines;
            }
        }

        [Fact]
        public void BattleMenuOpensTheLastChosenListAndSwitchesBetweenTheLists()
        {
            GameRun.LogIn("captain");
            GameRun.Click("EnterCombatBtn");
            // Entering combat the first time opens the chapter list and closes the harbour GUI.
            Assert.True(Opened(ChapterContent.GuiName));
            Assert.False(Opened(MainGui.GuiName));
            Assert.Equal("已解锁章节 1", Text("myChapterCount"));
            Assert.Equal("第一章 启航", Text("Item0/myBackGround/myVolumeText"));

            // Switching to instances closes the chapter list and records the choice in
            // combatUIType; a fresh account shows 3 attempts left.
            GameRun.Click("myEctypeGuitBtn");
            Assert.False(Opened(ChapterContent.GuiName));
            Assert.Equal(CombatUIType.INSTANCE, Me.combatUIType);
            Assert.Equal("3", Text("EctypeGui(Clone)/myRemainLimit"));
            Assert.Contains("资源海域", Host.Show());

            GameRun.Click("EctypeGui(Clone)/myTutorialGuiBtn");
            Assert.Equal(CombatUIType.TUTORIAL, Me.combatUIType);
            Assert.Equal("基础训练", Text("TutorialGui(Clone)/myItemParent/templateItem(Clone)/ItemButton/NameText"));

            // Entering again from the harbour reopens the tutorial list, the last one chosen, and
            // its chapter button switches the choice back.
            GameRun.Click("TutorialGui(Clone)/myReturnBtn");
            GameRun.Click("EnterCombatBtn");
            Assert.True(Opened(TutorialGui.GuiName));
            GameRun.Click("TutorialGui(Clone)/myChapterContentBtn");
            Assert.Equal(CombatUIType.CHAPTER, Me.combatUIType);
            Assert.True(Opened(ChapterContent.GuiName));
        }

        [Fact]
        public void EnteringAChapterBuildsItsMapWithBothFleetsAtHome()
        {
            EnterChapter();
            Assert.Equal("1-1", Text("ChapterGui(Clone)/ChapterName"));
            CellGrid grid = GuiManager.Instance.cellGrid;
            // The 1-1 map has 40 cells, and event node 1002 sits at offset (5, 3).
            Assert.Equal(40, grid.Cells.Count);
            Assert.Equal(new Vector2(5, 3), Host.FindPath("CellGrid/Event1002").GetComponent<EventNode>().myCell.OffsetCoord);
            Assert.Equal(1001, Me.MyHomeEventId);
            // Both fleet markers share the home node's cell, the escort's node records home event
            // 1001, and no battle runs yet.
            Assert.Same(Me.eventNodeHome.myCell, Me.MyShipsNode.myCell);
            Assert.Same(Me.eventNodeHome.myCell, Me.MyShipsEscortNode.myCell);
            Assert.Equal(1001, Me.MyShipsEscortNode.myEventId);
            Assert.False(Me.InCombat);
        }

        [Fact]
        public void ConfirmingASortiePaysTheFuelAndArrivingAtABattleNodeStartsThatBattle()
        {
            EnterChapter();
            GameRun.Click("Event1002");
            // The info box shows the event text and an oil figure of 40 before any fuel is paid.
            Assert.Equal("敌方驱逐舰正在近海游弋", Text("CombatInfo(Clone)/myText"));
            Assert.Equal("40", Text("CombatInfo(Clone)/myOilText"));
            // The escort button leaves the escort out, so only the main fleet sails: 8 steps at 3
            // fuel each, 2000 - 24 = 1976, while the Guard fleet stays home.
            Sortie("CombatInfo(Clone)/myEscortTeamBtn");
            Assert.Equal(2000 - 3 * 8, Fuel);
            // Arrival starts the battle of map 1002 in the shared CellGrid, and the chapter GUI
            // closes.
            Assert.Equal(RoomType.Battle, Me.MyRoomType);
            Assert.Equal(TeamType.Main, Me.myTeamType);
            Assert.Equal(1002, Me.GetMapID());
            Assert.True(Me.IsInHome(RoleActiveType.Guard));
            Assert.Equal(1002, GuiManager.Instance.cellGrid.MapId);
            Assert.NotEmpty(GuiManager.Instance.cellGrid.Units);
            Assert.False(Opened(ChapterGui.GuiName));
        }

        [Fact]
        public void ArrivingAtAStoryNodeShowsItsDialogAndTheAnswerPaysItsBonus()
        {
            EnterChapter();
            // With no toggles both fleets sail 7 steps, the main fleet at 3 and the escort at 2
            // fuel a step: 2000 - 21 - 14 = 1965.
            Sortie("Event1004");
            Assert.Equal(2000 - 3 * 7 - 2 * 7, Fuel);
            Assert.Equal("继续航行", Text("Option1/Text"));
            // While the story dialog waits for an answer, map moves are refused.
            Assert.False(Me.CanMoveByUI());
            // Option0 pays 300 fuel: 1965 + 300 = 2265, which the chapter GUI also shows. The
            // event is marked done, both fleets stand on 1004, and both have a positive cost back
            // home.
            GameRun.Click("Option0");
            Assert.Equal(2000 - 35 + 300, Fuel);
            Assert.Equal("2265", Text("ChapterGui(Clone)/myOilText"));
            Assert.Contains(1004, Me.completedEvents);
            Assert.Equal(new[] { 1004, 1004 }, new[] { Me.MyEventId, Me.MyEscortEventId });
            Assert.True(Me.MyMainToHomeCost > 0 && Me.MyEscortToHomeCost > 0);
            Assert.True(Me.CanMoveByUI());
        }

        [Fact]
        public void RestartingTheChapterBringsBothFleetsHomeAndForgetsItsEvents()
        {
            EnterChapter();
            Sortie("Event1004");
            // Answers the story with Option1, which closes it so the reset button can be used.
            GameRun.Click("Option1");
            // Reset asks for confirmation. After it both fleets are back on 1001, and the
            // completed events hold only the home event.
            GameRun.Click("ResetButton");
            Confirm();
            Assert.Equal(new[] { 1001, 1001 }, new[] { Me.MyEventId, Me.MyEscortEventId });
            Assert.Same(Me.eventNodeHome.myCell, Me.MyShipsNode.myCell);
            Assert.Same(Me.eventNodeHome.myCell, Me.MyShipsEscortNode.myCell);
            Assert.Equal(new[] { 1001 }, Me.completedEvents);
        }

        [Fact]
        public void BackReturnsToTheHarbourAndLeavesTheMap()
        {
            EnterChapter();
            // Back reopens the harbour, and the map's CellGrid object is destroyed, not just
            // hidden.
            GameRun.Click("ChapterGui(Clone)/BackButton");
            Assert.True(Opened(MainGui.GuiName));
            Assert.False(Opened(ChapterGui.GuiName));
            Assert.Null(GameObject.Find("CellGrid"));
        }

        [Fact]
        public void TheFleetIsManagedFromTheChapter()
        {
            EnterChapter();
            // Opening the fleet screen from a chapter sets IsChapterRole and blocks map moves; its
            // return button brings the chapter GUI back.
            GameRun.Click("ChapterGui(Clone)/RoleButton");
            Assert.True(Opened(MyRoleInfo.GuiName));
            Assert.True(Me.IsChapterRole);
            Assert.False(Me.CanMoveByUI());
            GameRun.Click("MyRoleInfo(Clone)/myReturnBtn");
            Assert.True(Opened(ChapterGui.GuiName));
        }

        [Fact]
        public void ChapterAchievementsAreListedAndADoneOneIsClaimedOnce()
        {
            EnterChapter();
            GameRun.Click("AchieveButton");
            // Achievement 1 is listed in row 0 but has no bonus button until it is done.
            Assert.Equal("在10回合内取得胜利", Text("Achievement(Clone)/loopVerticalScrollRect/Content/0/Item0/myDescText"));
            Assert.Null(Host.FindPath("Item0/myBonusBtn"));
            GameRun.Click("Achievement(Clone)/myCloseBtn");

            // Completing it directly makes the chapter GUI show its HasAchieveGo marker.
            Me.addCompletedAchievement(1);
            Assert.True(Host.FindPath("ChapterGui(Clone)/HasAchieveGo") != null);
            int cannons = Me.GetPropertyAmount(1003);
            GameRun.Click("AchieveButton");
            // Claiming pays one of property 1003, marks the row CLAIMED, and removes both the
            // button and the marker.
            GameRun.Click("Content/0/Item0/myBonusBtn");
            Assert.Equal(cannons + 1, Me.GetPropertyAmount(1003));
            Assert.Equal("CLAIMED", Text("Content/0/Item0/myBackGo"));
            Assert.Null(Host.FindPath("Item0/myBonusBtn"));
            Assert.Null(Host.FindPath("ChapterGui(Clone)/HasAchieveGo"));
        }

        [Fact]
        public void TheNewcomerGuideLeadsFromTheHarbourToTheTutorials()
        {
            // Boot stops at the login screen, so the guide toggle can be clicked before logging
            // in; that starts the newcomer guide.
            GameRun.Boot();
            GameRun.Type("myInputField", "captain");
            GameRun.Click("guideBtn");
            GameRun.Click("logintBtn");
            Assert.Equal("欢迎来到港口，指挥官。先去出击看看吧。", Text("NotifyDialogNormal/content"));
            GameRun.Click("StoryDialog(Clone)/NotifyDialogNormal");
            Assert.Equal("点击出击，进入战区", Text("GuidePanel(Clone)/myDownGo/Text"));
            // Guide panels share the 10-frame ignore window. After this step the guide closes
            // until combat is entered.
            Confirm("GuidePanel(Clone)/mySureBtn");
            Assert.False(Opened(Guide.GuiName));

            GameRun.Click("EnterCombatBtn");
            Assert.Equal("选择训练战区", Text("GuidePanel(Clone)/myUpGo/Text"));
            Confirm("GuidePanel(Clone)/mySureBtn");
            // Entering tutorials moves the guide on; its item is given a GuideClick, so the next
            // guide step waits for that item.
            GameRun.Click("ChapterContent(Clone)/myTutorialGuiBtn");
            Assert.Equal("选择第一个训练关卡", Text("GuidePanel(Clone)/myUpGo/Text"));
            Assert.NotNull(Host.FindPath("TutorialGui(Clone)/myItemParent/templateItem(Clone)").GetComponent<GuideClick>());
        }

        [Fact]
        public void AfterTheChaptersLastBattleChapterFinishOffersTheSurveyAndTheNextChapterOpens()
        {
            EnterChapter();
            // Event1003 is the chapter's end battle on map 1003; EndGame(true) ends it as a win
            // without any fighting.
            Sortie("Event1003");
            Assert.Equal(1003, Me.GetMapID());
            Singleton<CombatInfoManager>.getInstance().CurCombat.EndGame(true);
            Confirm("EndButton");
            Assert.True(Opened(ChapterFinish.GuiName));
            Assert.Contains("问卷", Text("ChapterFinish(Clone)/myWenJuanText"));
            int money = Me.GetPropertyAmount(1);
            // The survey pays 500 of property 1. Init reloads the save, so the flag is checked as
            // stored and not only in memory.
            GameRun.Click("WenjuanButton");
            Assert.Equal(money + 500, Me.GetPropertyAmount(1));
            MyGameSaveD.Instance.Init();
            Assert.True(MyGameSaveD.Instance.GetMySaveCharacter("captain").MyCompletedWenjuan2);

            // Chapter 2 (Item1) is flagged NEW. Entering it moves the player to 2-1, clears
            // HasNewChapter and makes 1101 the home event.
            Assert.Equal("NEW", Text("Item1/myBackGround/myFlag"));
            GameRun.Click("Item1/myBackGround");
            Confirm();
            Assert.Equal(new[] { 2, 1 }, new[] { Me.MainChapter, Me.SubChapter });
            Assert.False(Me.HasNewChapter);
            Assert.Equal("2-1", Text("ChapterGui(Clone)/ChapterName"));
            Assert.Equal(1101, Me.MyHomeEventId);
        }

        [Fact]
        public void AnInstanceBattleStartsFromItsListAndCountsTheAttempt()
        {
            GameRun.LogIn("captain");
            GameRun.Click("EnterCombatBtn");
            GameRun.Click("myEctypeGuitBtn");
            // Row #0 is the first instance. The confirmation text is read only after 5 frames.
            GameRun.Click("templateItem(Clone)#0/ItemButton");
            Host.Frames(5);
            Assert.Equal("是否进入资源海域?", Text("Confirmation_s(Clone)/myText"));
            Confirm("Confirmation_s(Clone)/mySureBtn");
            Assert.Equal(RoomType.Ectype, Me.MyRoomType);
            Assert.Equal(2001, Me.GetMapID());
            // The first attempt sets MyEctypeLimit to 1, counting used attempts, and stamps
            // MyTutorialEctypeTime with today; the list shows 3 minus that count.
            Assert.Equal(1, Me.MyEctypeLimit);
            Assert.Equal(DateTime.Now.Date, new DateTime(Me.MyTutorialEctypeTime).Date);
            Assert.True(Opened(CombatGui.GuiName));

            // The list is built afresh after each battle, with the attempts left.
            FleeToTheList();
            Assert.Equal("2", Text("EctypeGui(Clone)/myRemainLimit"));
            // Rows #1 and #2 use the other two attempts, so 0 remain, yet all three rows are still
            // listed.
            FightAndFlee("templateItem(Clone)#1/ItemButton");
            FightAndFlee("templateItem(Clone)#2/ItemButton");
            Assert.Equal("0", Text("EctypeGui(Clone)/myRemainLimit"));
            Assert.Equal(3, GuiManager.Instance.GetGui(EctypeGui.GuiName).GetComponentsInChildren<EctypeItem>().Length);
        }

        [Fact]
        public void ATutorialBattleStartsFromItsListAndCountsTheAttempt()
        {
            GameRun.LogIn("captain");
            GameRun.Click("EnterCombatBtn");
            GameRun.Click("myTutorialGuiBtn");
            GameRun.Click("TutorialGui(Clone)/myItemParent/templateItem(Clone)/ItemButton");
            // As with instances, the counter counts used attempts and the list shows 3 minus it;
            // here the same row is entered each time.
            Confirm("Confirmation_s(Clone)/mySureBtn");
            Assert.Equal(RoomType.Tutorial, Me.MyRoomType);
            Assert.Equal(3001, Me.GetMapID());
            Assert.Equal(1, Me.MyTutorialLimit);
            Assert.True(Opened(CombatGui.GuiName));

            FleeToTheList();
            Assert.Equal("2", Text("TutorialGui(Clone)/myRemainLimit"));
            FightAndFlee("TutorialGui(Clone)/myItemParent/templateItem(Clone)/ItemButton");
            FightAndFlee("TutorialGui(Clone)/myItemParent/templateItem(Clone)/ItemButton");
            Assert.Equal("0", Text("TutorialGui(Clone)/myRemainLimit"));
        }

        [Fact]
        public void DailyLimitsRefuseAnotherAttemptUntilTheDayChanges()
        {
            GameRun.LogIn("captain");
            // Marks all three attempts of both lists as used today, so both lists refuse.
            Me.MyEctypeLimit = 3;
            Me.MyTutorialLimit = 3;
            Me.MyTutorialEctypeTime = DateTime.Now.Ticks;
            GameRun.Click("EnterCombatBtn");
            GameRun.Click("myTutorialGuiBtn");
            GameRun.Click("TutorialGui(Clone)/myItemParent/templateItem(Clone)/ItemButton");
            // A refusal shows an OK box; the confirmation box (MessageBoxS) stays closed.
            Assert.Equal("今日教程次数已用完\n请明天再来", Text("Confirmation_ok(Clone)/myText"));
            Assert.False(Opened(MessageBoxS.GuiName));
            GameRun.Click("Confirmation_ok(Clone)/mySureBtn");

            GameRun.Click("TutorialGui(Clone)/myEctypeGuitBtn");
            // The row's button is invoked directly, so the later retry can reuse the same row
            // object.
            EctypeItem instance = GuiManager.Instance.GetGui(EctypeGui.GuiName).GetComponentsInChildren<EctypeItem>()[0];
            instance.ItemButton.onClick.Invoke();
            Host.Frames(5);
            Assert.Equal("今日副本挑战次数已用完\n请明天再来", Text("Confirmation_ok(Clone)/myText"));
            GameRun.Click("Confirmation_ok(Clone)/mySureBtn");

            // Dating the last attempt to yesterday makes the next click reset both counters to 0
            // and open the confirmation box.
            Me.MyTutorialEctypeTime = DateTime.Now.AddDays(-1).Ticks;
            instance.ItemButton.onClick.Invoke();
            Host.Frames(5);
            Assert.Equal(new[] { 0, 0 }, new[] { Me.MyEctypeLimit, Me.MyTutorialLimit });
            Assert.True(Opened(MessageBoxS.GuiName));
        }

        [Fact]
        public void ALockedChapterIsMarkedAndRefused()
        {
            GameRun.LogIn("captain");
            // With only MyCompletedMainChapter set, chapter 2 shows as locked and needs 1-1.
            // Clicking it only shows a notice, and MainChapter stays 1.
            Me.MyCompletedMainChapter = 1;
            GameRun.Click("EnterCombatBtn");
            Assert.Equal("LOCKED", Text("Item1/myBackGround/myLockedIcon"));
            Assert.Equal("需要通关 1 - 1", Text("Item1/myBackGround/myVolumeText"));
            GameRun.Click("Item1/myBackGround");
            Assert.Equal("请先通关 1 - 1 \n才能进入该战役", Text("myNotifyText"));
            Assert.Equal(1, Me.MainChapter);

            // Setting the sub chapter alone does not change the list shown; it is rebuilt,
            // unlocked, after leaving and entering again.
            Me.MyCompletedSubChapter = 1;
            GameRun.Click("ChapterContent(Clone)/myChapterContentBtn");
            GameRun.Click("ChapterContent(Clone)/myReturnBtn");
            GameRun.Click("EnterCombatBtn");
            Assert.Null(Host.FindPath("Item1/myBackGround/myLockedIcon"));
        }

        [Fact]
        public void TheNextChapterAfterAWinIsTheNextSubChapterOrTheNextMainOneAndTheLastStays()
        {
            // Boot loads the tables without logging in. From 1-1 the next chapter is 2-1, and from
            // 2-1 it stays 2-1.
            int main = 1, sub = 1;
            GameRun.Boot();
            RoomD.Instance.CalCNextChapter(ref main, ref sub);
            Assert.Equal(new[] { 2, 1 }, new[] { main, sub });
            RoomD.Instance.CalCNextChapter(ref main, ref sub);
            Assert.Equal(new[] { 2, 1 }, new[] { main, sub });
        }

        // Chapter map for the rules: one row of water from home (1001) to a battle (1002), then land before 1003.
        private static TextMap BuildMap()
        {
            GameRun.LogIn("captain");
            GameObject go = new GameObject("TestMap");
            CellGrid grid = go.AddComponent<CellGrid>();
            TextMap map = go.AddComponent<TextMap>();
            // One row holding event cells 1001, 1002 and 1003, with the tokens between them. The
            // tests find 1002 three steps from home and 1003 out of reach.
            map.Lines = new[] { "1@1001 1 1 1@1002 6 1@1003" };
            grid.hexagonalHexGridGenerator = map;
            // Ships and Node read map.EventCells, so they come only after this frame has run.
            Host.Frames(1);
            // Both fleets get new markers on home 1001, replacing the player's fleet nodes.
            Me.MyShipsNode = Ships(map, 1001);
            Me.MyShipsEscortNode = Ships(map, 1001);
            return map;
        }

        private static MyShipsNode Ships(TextMap map, int eventId)
        {
            MyShipsNode ships = new GameObject("Ships").AddComponent<MyShipsNode>();
            ships.myCell = map.EventCells[eventId];
            return ships;
        }

        private static EventNode Node(TextMap map, int eventId)
        {
            // The Event{id} name lets GameRun.Click("Event1002") find this node later.
            EventNode node = new GameObject("Event" + eventId).AddComponent<EventNode>();
            node.myEventId = eventId;
            node.myCell = map.EventCells[eventId];
            return node;
        }

        [Fact]
        public void FuelForAPathIsTheCrewsFuelCostTimesItsLength()
        {
            TextMap map = BuildMap();
            EventNode battle = Node(map, 1002);
            // Home to 1002 is 3 steps. The main fleet pays 3 × 3 = 9, the escort 2 × 3 = 6, and
            // moving to its own cell costs 0.
            Assert.Equal(3, Me.CalcMoveCount(Me.MyShipsNode, battle));
            Assert.Equal(3 * 3, Me.CalcMoveFuelCost(Me.MyShipsNode, battle));
            Assert.Equal(2 * 3, Me.CalcMoveFuelCost(Me.MyShipsEscortNode, battle));
            Assert.Equal(0, Me.CalcMoveFuelCost(Me.MyShipsNode, Node(map, 1001)));

            // TeamType.All moves and charges both fleets: 2000 - 9 - 6 = 1985.
            Me.MoveToByTeamType(TeamType.All, battle);
            Assert.Equal(2000 - 9 - 6, Fuel);
        }

        [Fact]
        public void ANodeIsRefusedOutOfReachShortOfFuelBeforeItsPrerequisitesOrWhileAFleetSails()
        {
            TextMap map = BuildMap();
            EventNode battle = Node(map, 1002);
            Assert.True(Me.CanMoveTo(Me.MyShipsNode, battle));
            // 1003 lies beyond the land, so it is refused.
            Assert.False(Me.CanMoveTo(Me.MyShipsNode, Node(map, 1003)));

            // Leaves 8 fuel: the main fleet needs 9 and is refused, while the escort needs 6 and
            // may go.
            Me.CostItem(3, 2000 - 8, ItemCostSource.MOVE);
            Assert.False(Me.CanMoveTo(Me.MyShipsNode, battle));
            Assert.True(Me.CanMoveTo(Me.MyShipsEscortNode, battle));

            // 1002 now needs 1004 done, so it is refused until AddCompletedEvent(1004).
            Me.myPreposeDic[1002] = new System.Collections.Generic.List<int> { 1004 };
            Assert.False(Me.CanMoveTo(Me.MyShipsEscortNode, battle));
            Me.AddCompletedEvent(1004);
            Assert.True(Me.CanMoveTo(Me.MyShipsEscortNode, battle));

            Me.AddCompletedEvent(1002);
            // While the escort sails no further move is allowed; after 5 frames it has arrived and
            // MyEscortEventId is 1002.
            Me.MoveTo(Me.MyShipsEscortNode, battle);
            Assert.False(Me.CanMoveTo(Me.MyShipsEscortNode, Node(map, 1001)));
            Host.Frames(5);
            Assert.Equal(1002, Me.MyEscortEventId);
            Assert.True(Me.CanMoveTo(Me.MyShipsEscortNode, Node(map, 1001)));

            // With every Guard role at 0 Hp the escort may not move, and clicking the node opens
            // no sortie info.
            Me.myGuardRoles.ForEach(r => r.Hp = 0);
            Assert.False(Me.CanMoveTo(Me.MyShipsEscortNode, Node(map, 1001)));
            GameRun.Click("Event1002");
            Assert.False(Opened(CombatInfo.GuiName));
        }

        [Fact]
        public void AnAchievementIsTriggeredOnlyByAWinWithinItsRoundsAndOnlyOnce()
        {
            GameRun.LogIn("captain");
            // A new CellGrid made the current combat supplies the RoundNum and WinTheGame values
            // that TryTrigger reads.
            CellGrid combat = new GameObject("Combat").AddComponent<CellGrid>();
            Singleton<CombatInfoManager>.getInstance().CurCombat = combat;
            combat.RoundNum = 10;
            // TryTrigger returns false for 1002 and true for 1003, but without a win achievement 1
            // is not completed.
            Assert.False(AchievementD.Instance.TryTrigger(1002));
            Assert.True(AchievementD.Instance.TryTrigger(1003));
            Assert.False(Me.IsCompletedAchievement(1));

            // A win in 11 rounds does not complete it; a win in 10 does, and HasAchieve then
            // reports an unclaimed reward.
            combat.WinTheGame = true;
            combat.RoundNum = 11;
            AchievementD.Instance.TryTrigger(1003);
            Assert.False(Me.IsCompletedAchievement(1));
            combat.RoundNum = 10;
            AchievementD.Instance.TryTrigger(1003);
            Assert.True(Me.IsCompletedAchievement(1));
            Assert.True(Me.HasAchieve());

            int cannons = Me.GetPropertyAmount(1003);
            // Claiming twice pays a single 1003 item, and HasAchieve turns false.
            Me.addCompletedAchievementBonus(1);
            Me.addCompletedAchievementBonus(1);
            Assert.Equal(cannons + 1, Me.GetPropertyAmount(1003));
            Assert.False(Me.HasAchieve());
        }
    }
}
