using System;
using ClientLogic;
using Common;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    public class CombatTests
    {
        private readonly ITestOutputHelper output;
        public CombatTests(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void Explore()
        {
            GameRun.LogIn("captain");
            Engine.Paced = true;
            Player player = Global.MainMeManager.MainPlayer;
            player.MyRoomType = RoomType.Ectype;
            player.MyEctypeId = 2001;
            player.myTeamType = TeamType.Main;
            SceneService.Instance.ShowCombatScene();
            Host.Frames(10);
            output.WriteLine(Host.Show());
            foreach (string step in new[] { "StoryDialog(Clone)/NotifyDialogNormal", "UnitPrefab_0_0", "Hex_3_0", "UnitPrefab_0_0", "mySureBtn", "BackButton", "EndButton" })
            {
                output.WriteLine("> click " + step + " " + Host.Click(step));
                Host.Wait(0.5f);
                var sw = System.Diagnostics.Stopwatch.StartNew();
                while (GuiManager.Instance.cellGrid.CurrentPlayerNumber != 0 && sw.Elapsed.TotalSeconds < 8) Host.Frames(1);
                output.WriteLine("took " + sw.Elapsed.TotalSeconds);
                var running = (System.Collections.Generic.List<ClientLogic.Coroutine>)typeof(CoroutineService).GetField("running", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Singleton<CoroutineService>.getInstance());
                foreach (var c in running) output.WriteLine("co " + c.e.GetType().Name + " cur " + c.e.Current);
                output.WriteLine("stage " + typeof(CellGrid).GetField("gameStage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(GuiManager.Instance.cellGrid));
                Unit u = Host.FindPath("UnitPrefab_0_0")?.GetComponent<Unit>();
                CellGrid g = GuiManager.Instance.cellGrid;
                output.WriteLine("player " + g.CurrentPlayerNumber + " round " + g.RoundNum + " canmove " + Global.MainMeManager.MainPlayer.CanMoveByUI());
                foreach (Unit x in g.Units) output.WriteLine(x.name + " " + x.Cell.OffsetCoord + " mp " + x.MovementPoints + " ap " + x.ActionPoints + " hp " + x.Hp);
                output.WriteLine(Host.Show());
            }
        }
    }
}
