using System.IO;
using Common;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void BootShowsLoginScreen()
        {
            GameRun.Boot();
            string screen = Host.Show();
            Assert.Contains("LoginGui", screen);
            Assert.Contains("logintBtn [Button]", screen);
        }

        [Fact]
        public void LogInBuildsPlayerSavesAndShowsHarbour()
        {
            GameRun.LogIn("captain");
            Assert.Contains("\"当前海域 1 - 1\"", Host.Show());
            Assert.True(File.Exists(Path.Combine(GameRun.DataPath, "mySaveDatacaptain")));
            Player player = Global.MeManager1.Player;
            Assert.Equal("captain", player.AcountName);
            Assert.NotEmpty(player.myRoles);
        }
    }
}
