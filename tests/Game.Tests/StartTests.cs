/*
 * Drives the login screen and the harbour through GameRun and Host as a player would, then checks
 * what is shown and what lands on disk and in PlayerPrefs. GameRun.Boot with the data path
 * restarts the game over the same folder, which is how the tests show that a later run reads what
 * an earlier one wrote. Saves sit in GameRun.DataPath, named mySaveData or mySaveBackData followed
 * by the account name.
 */
using System.IO;
using ClientLogic;
using Common;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        private static string SaveFile(string name)
        {
            // For "captain" this gives mySaveDatacaptain under GameRun.DataPath.
            return Path.Combine(GameRun.DataPath, "mySaveData" + name);
        }

        [Fact]
        public void BootShowsLoginScreen()
        {
            GameRun.LogIn("captain");
            // Booting again over the same data folder must fill the input field with the last
            // account name and load the role table.
            GameRun.Boot(GameRun.DataPath);
            string screen = Host.Show();
            Assert.Contains("LoginGui(Clone)/logintBtn [Button]", screen);
            Assert.Contains("myInputField [InputField] \"captain\"", screen);
            Assert.Equal("远航号", RoleDataD.Instance.GetRoleTemplate(101).Name);
            Assert.NotNull(Singleton<DataManager>.getInstance().PlayerStartInfo);
        }

        [Fact]
        public void LogInBuildsPlayerSavesAndShowsHarbour()
        {
            GameRun.LogIn("captain");
            // Waits 0.2 seconds before reading the screen.
            Host.Wait(0.2f);
            string screen = Host.Show();
            Assert.Contains("\"当前海域 1 - 1\"", screen);
            Assert.Contains("MainPortInfo/Main0/myNameText [Text] \"远航号\"", screen);
            Assert.Contains("MainPortInfo/Guard0/myNameText [Text] \"海燕号\"", screen);
            // Only one main ship is shown, so slot Main1 is absent.
            Assert.DoesNotContain("MainPortInfo/Main1/", screen);
            Player player = Global.MeManager1.Player;
            Assert.Equal("captain", player.AcountName);
            Assert.Equal(10000, player.GetPropertyAmount(1));
            Assert.Equal(2, player.myEquipList.Count);

            // Written encrypted, and read back by the game's own loader.
            Assert.DoesNotContain("{", File.ReadAllText(SaveFile("captain")));
            // A backup copy is written next to the main save.
            Assert.True(File.Exists(Path.Combine(GameRun.DataPath, "mySaveBackDatacaptain")));
            MyGameSaveD.Instance.Init();
            MySavePlayer save = MyGameSaveD.Instance.GetMySaveCharacter("captain");
            Assert.Equal(101, save.myRolesInfo[0].Id);
            Assert.Equal(201, save.myGuardRolesInfo[0].Id);
        }

        [Fact]
        public void LogInRefusesEmptyAndForbiddenNames()
        {
            GameRun.Boot();
            // Clicking with an empty field only shows the prompt.
            GameRun.Click("logintBtn");
            Assert.Contains("myNotifyText [Text] \"请输入账号\"", Host.Show());

            GameRun.Type("myInputField", "我是管理员");
            GameRun.Click("logintBtn");
            string screen = Host.Show();
            // The forbidden word is quoted back in the notice, and the login screen stays up.
            Assert.Contains("myNotifyText [Text] \"输入内容中的“管理员”属于屏蔽字符，请修改\"", screen);
            Assert.Contains("LoginGui(Clone)/logintBtn [Button]", screen);
            // A refused name leaves no player, no stored AcountName key and no save files.
            Assert.Null(Global.MeManager1.Player);
            Assert.False(PlayerPrefs.HasKey("AcountName"));
            Assert.Empty(Directory.GetFiles(GameRun.DataPath, "mySave*"));
        }

        [Fact]
        public void LogInIsRefusedAfterTheTestVersionLimit()
        {
            GameRun.Boot();
            // LimitLoginByTime is set straight on the Login component, and the refusal must then
            // leave no player and no save.
            Host.FindPath("LoginGui(Clone)").GetComponent<Login>().LimitLoginByTime = true;
            GameRun.Type("myInputField", "captain");
            GameRun.Click("logintBtn");
            Assert.Contains("myNotifyText [Text] \"测试版本已经过期，无法登录\"", Host.Show());
            Assert.Null(Global.MeManager1.Player);
            Assert.False(File.Exists(SaveFile("captain")));
        }

        [Fact]
        public void GuideToggleIsStoredAtOnceAndGivenToThePlayer()
        {
            GameRun.Boot();
            // The toggle is written to PlayerPrefs at the click, before any login.
            GameRun.Click("guideBtn");
            Assert.Equal(1, PlayerPrefs.GetInt("newerGuide"));
            GameRun.Type("myInputField", "captain");
            GameRun.Click("logintBtn");
            Assert.True(Global.MeManager1.Player.NeedGuide);

            GameRun.Boot(GameRun.DataPath);
            // After a reboot the stored value turns the toggle back on.
            Assert.Contains("guideBtn [Toggle] on", Host.Show());
        }

        [Fact]
        public void PrivacyNoticeOpensAndCloses()
        {
            GameRun.Boot();
            GameRun.Click("CADPABtn");
            string screen = Host.Show();
            Assert.Contains("LoginCADPA(Clone)/NoticeText [Text] \"Privacy notice:", screen);
            Assert.Contains("LoginCADPA(Clone)/ConfirmButton [Button]", screen);
            GameRun.Click("ConfirmButton");
            Assert.DoesNotContain("LoginCADPA", Host.Show());
        }

        [Fact]
        public void LaterRunReadsTheSave()
        {
            GameRun.LogIn("captain");
            Player first = Global.MeManager1.Player;
            // Spends 300 of the 10000 of item 1, leaving 9700, then saves.
            first.CostItem(1, 300, ItemCostSource.BUY);
            first.MainChapter = 2;
            MyGameSaveD.Instance.SaveAllData();

            GameRun.Boot(GameRun.DataPath);
            // No name is typed, because the field filled from the last run is enough.
            GameRun.Click("logintBtn");
            Player player = Global.MeManager1.Player;
            Assert.NotSame(first, player);
            Assert.Equal(9700, player.GetPropertyAmount(1));
            // Item 3 is untouched at its start amount of 2000.
            Assert.Equal(2000, player.GetPropertyAmount(3));
            Assert.Equal(2, player.MainChapter);
            Assert.Equal(101, player.myRoles[0].Id);
            Assert.Equal(201, player.myGuardRoles[0].Id);
            // The harbour shows chapter 2, read from the save.
            Assert.Contains("\"当前海域 2 - 1\"", Host.Show());
        }

        [Fact]
        public void QuitFromHarbourAsksSavesAndQuits()
        {
            GameRun.LogIn("captain");
            Global.MeManager1.Player.MainChapter = 3;
            GameRun.Click("QuitGuiBtn");
            Assert.Contains("myText [Text] \"你确认要退出吗？\"", Host.Show());
            Host.Frames(10);
            // Closing the dialog cancels the quit.
            GameRun.Click("myCloseBtn");
            Assert.False(Engine.IsQuitting);

            GameRun.Click("QuitGuiBtn");
            Host.Frames(10);
            // Confirming quits, and the save read back afterwards holds MainChapter 3, so the
            // player is saved on the way out.
            GameRun.Click("mySureBtn");
            Assert.True(Engine.IsQuitting);
            MyGameSaveD.Instance.Init();
            Assert.Equal(3, MyGameSaveD.Instance.GetMySaveCharacter("captain").MainChapter);
        }
    }
}
