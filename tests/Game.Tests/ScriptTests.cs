using System.Collections.Generic;
using System.Diagnostics;
using ClientLogic;
using Common;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Scripted combat events: the ScriptCombat_<n> class a stage names runs through battles of the shipped data.
    public class ScriptTests
    {
        private const string Story = "StoryEvent(Clone)/Content [Text] ";

        // Enters a stage as EctypeItem (instances) or MyShipsNode (chapter battles) do once the player confirms.
        private static CellGrid Enter(RoomType room, int stageId)
        {
            Player player = Global.MainMeManager.MainPlayer;
            player.MyRoomType = room;
            player.myTeamType = TeamType.Main;
            if (room == RoomType.Battle)
            {
                player.MyEventId = stageId;
            }
            else
            {
                player.MyEctypeId = stageId;
            }
            SceneService.Instance.ShowCombatScene();
            Host.Frames(5);
            return GuiManager.Instance.cellGrid;
        }

        private static CellGrid LogInAndEnter(RoomType room, int stageId)
        {
            GameRun.LogIn("captain");
            UnityEngine.Random.InitState(7);
            return Enter(room, stageId);
        }

        // Ends the player's turn and runs frames until the player's next turn or the end of the battle. The game's
        // logic coroutines advance by wall-clock milliseconds, so frames run at their real pace meanwhile.
        private static void EndTurn(CellGrid grid)
        {
            GameRun.Click("EndTurnButton");
            WaitForPlayer(grid);
        }

        private static void WaitForPlayer(CellGrid grid)
        {
            Engine.Paced = true;
            Stopwatch clock = Stopwatch.StartNew();
            while (grid.CurrentPlayerNumber != 0 && !GameOver() && clock.Elapsed.TotalSeconds < 20)
            {
                Host.Frames(1);
            }
            Engine.Paced = false;
            Assert.True(grid.CurrentPlayerNumber == 0 || GameOver(), "timed out");
        }

        private static bool GameOver()
        {
            BaseGui gui = GuiManager.Instance.GetGui(VictorySpoilsGui.GuiName);
            return gui != null && gui.IsOpened;
        }

        [Fact]
        public void StoryShowsOnItsRound()
        {
            CellGrid grid = LogInAndEnter(RoomType.Battle, 1002);
            Assert.Contains(Story + "\"雷达发现了敌方驱逐舰，全舰准备战斗！\"", Host.Show());
            GameRun.Click("StoryEvent(Clone)/ConfirmButton");
            Assert.DoesNotContain("StoryEvent", Host.Show());

            // The enemy's phase is still round 1, but the round-1 event returned true and is not run again.
            GameRun.Click("EndTurnButton");
            Assert.Equal(1, grid.CurrentPlayerNumber);
            Assert.DoesNotContain("StoryEvent", Host.Show());
            WaitForPlayer(grid);
            Assert.Equal(2, grid.RoundNum);
            Assert.Contains(Story + "\"敌舰正在逼近，集中火力！\"", Host.Show());
        }

        [Fact]
        public void SummonBringsShipsIntoBattle()
        {
            CellGrid grid = LogInAndEnter(RoomType.Ectype, 2002);
            Unit first = grid.Units.Find(u => u.Role.Id == 13623);
            Unit second = grid.Units.Find(u => u.Role.Id == 13624);
            Assert.Equal(new Vector2(1, 4), first.Cell.OffsetCoord);
            Assert.Equal(new Vector2(2, 4), second.Cell.OffsetCoord);
            Assert.Equal(0, first.CommanderNumber);
            Assert.True(first.Cell.IsTaken);
            string screen = Host.Show();
            Assert.Matches(@"HudTemplate\(Clone\)(#\d+)?/Name \[Text\] ""友军驱逐舰""", screen);
            Assert.Matches(@"HudTemplate\(Clone\)(#\d+)?/Name \[Text\] ""友军巡逻舰""", screen);
            // Prop triggers see a summoned ship's side like any other's.
            Unit enemy = grid.Units.Find(u => u.CommanderNumber == 1);
            Assert.True(Singleton<CombatInfoManager>.getInstance().IsEnemy(first.Role, enemy.Role));
        }

        [Fact]
        public void ScriptEndsGameOnItsRound()
        {
            CellGrid grid = LogInAndEnter(RoomType.Ectype, 2003);
            while (grid.RoundNum < 10)
            {
                EndTurn(grid);
            }
            // EnemyRoundNum counts the enemy's phases: 9 in the player's phase of round 10, 10 in the enemy's.
            Assert.False(GameOver());
            GameRun.Click("EndTurnButton");
            string screen = Host.Show();
            Assert.Contains(Story + "\"坚持到了最后，敌方撤退了！\"", screen);
            Assert.Contains("EndInfoText [Text] \"胜利！\"", screen);
            Assert.True(grid.WinTheGame);
            Assert.False(Global.MainMeManager.MainPlayer.InCombat);
            Assert.Equal(10, grid.RoundNum);
            GameRun.Click("EndButton");
            Engine.Paced = true;
            Host.Wait(1);
            Engine.Paced = false;
            Assert.Equal(10, grid.RoundNum);
        }

        private class Probe : CombatEventListener
        {
            public readonly List<int> Runs = new List<int>();

            public bool Event_1()
            {
                Runs.Add(1);
                return true;
            }

            public bool Event_2()
            {
                Runs.Add(2);
                return false;
            }
        }

        [Fact]
        public void ListenerRules()
        {
            CellGrid grid = LogInAndEnter(RoomType.Ectype, 2003);
            Probe probe = new Probe();
            probe.Init(grid);
            probe.TriggerEvent();
            probe.TriggerEvent();
            // Last-declared first; an event that returned true is dropped, one that returned false is run again.
            Assert.Equal(new[] { 2, 1, 2 }, probe.Runs);

            // The player's phase of round n counts n - 1 enemy phases.
            Assert.Equal(0, probe.EnemyRoundNum);
            EndTurn(grid);
            Assert.Equal(2, probe.MyRoundNum);
            Assert.Equal(1, probe.EnemyRoundNum);
        }

        [Fact]
        public void CombatFlagIsSetThenRead()
        {
            CellGrid grid = LogInAndEnter(RoomType.Ectype, 2002);
            Player player = Global.MainMeManager.MainPlayer;
            GameRun.Click("StoryEvent(Clone)/ConfirmButton");
            EndTurn(grid);
            // The enemy sank both escorts; a loss counts from the next trigger on (the second loss, then the round start).
            Assert.Equal(2, grid.RoundNum);
            Assert.Contains(Story + "\"友军驱逐舰被击沉了……\"", Host.Show());
            GameRun.Click("StoryEvent(Clone)/ConfirmButton");
            Assert.Contains(Story + "\"友军巡逻舰被击沉了……\"", Host.Show());
            Assert.True(player.ExitCombatFlag(player.MainChapter, 13623));
            Assert.True(player.ExitCombatFlag(player.MainChapter, 13624));

            GameRun.Click("StoryEvent(Clone)/ConfirmButton");
            GameRun.Click("BackButton");
            GameRun.Click("EndButton");
            // The flags were saved with the player on the way home; the next battle reads them from the save.
            GameRun.Boot(GameRun.DataPath);
            GameRun.Type("myInputField", "captain");
            GameRun.Click("logintBtn");
            grid = Enter(RoomType.Ectype, 2002);
            Assert.Contains(Story + "\"友军舰船赶来支援，一起迎击敌舰！\"", Host.Show());
            Assert.DoesNotContain(grid.Units, u => u.Role.Id == 13623 || u.Role.Id == 13624);
        }
    }
}
