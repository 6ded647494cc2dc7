using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // Starts the game as the host does, in a fresh engine with its own persistent data folder.
    public static class GameRun
    {
        public static string DataPath { get; private set; }

        public static void Boot(string dataPath = null)
        {
            Engine.Reset();
            Engine.Paced = false;
            DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataPath);
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
            Global.MeManager1 = new MeManager();
            // As in a new process, no ship made by an earlier run is handed out again.
            ClientLogic.CombatInfoManager.getInstance().myRoleInfo.Clear();
            Host.Boot();
        }

        public static void Click(string path)
        {
            Assert.True(Host.Click(path), "click " + path);
            Host.Frames(5);
        }

        public static void Type(string path, string text)
        {
            Assert.True(Host.Type(path, text), "type " + path);
            Host.Frames(5);
        }

        public static void LogIn(string name)
        {
            Boot();
            Type("myInputField", name);
            Click("logintBtn");
        }
    }
}
