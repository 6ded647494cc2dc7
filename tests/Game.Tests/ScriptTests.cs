using System;
using System.Linq;
using ClientLogic;
using Common;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    public class ScriptTests
    {
        private readonly ITestOutputHelper output;

        public ScriptTests(ITestOutputHelper output)
        {
            this.output = output;
        }

        [Fact]
        public void Probe()
        {
            GameRun.LogIn("captain");
            Player player = Global.MainMeManager.MainPlayer;
            player.MyRoomType = RoomType.Ectype;
            player.myTeamType = TeamType.All;
            player.MyEctypeId = 2002;
            SceneService.Instance.ShowCombatScene();
            Host.Frames(20);
            output.WriteLine(Host.Show());
            GameRun.Click("StoryEvent(Clone)/ConfirmButton");
            CellGrid g = Singleton<CombatInfoManager>.getInstance().CurCombat;
            output.WriteLine("round " + g.RoundNum + " cur " + g.CurrentPlayerNumber + " canmove " + player.CanMoveByUI());
            GameRun.Click("EndTurnButton");
            output.WriteLine("round " + g.RoundNum + " cur " + g.CurrentPlayerNumber + " canmove " + player.CanMoveByUI());
            Host.Wait(60);
            output.WriteLine(Host.Show());
            foreach (Unit x in g.Units) output.WriteLine(x.name + " " + x.Role.Id + " " + x.Cell.OffsetCoord + " hp " + x.Hp);
            CellGrid grid = Singleton<CombatInfoManager>.getInstance().CurCombat;
            output.WriteLine(grid == null ? "no grid" : "units " + grid.Units.Count + " round " + grid.RoundNum + " cur " + grid.CurrentPlayerNumber + " canmove " + player.CanMoveByUI());
        }
    }
}
