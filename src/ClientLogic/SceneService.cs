/*
 * Every scene change goes through SwitchScene, which creates the persistent managers on first use,
 * releases the open GUIs and then loads the named scene. The chapter and combat scenes build their
 * objects in sceneLoaded handlers that unsubscribe themselves the first time they run. The chapter
 * map also waits for CellGrid.GameStarted before it places event nodes and the player's two
 * fleets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace ClientLogic
{
    /// <summary>
    /// 场景切换：载入场景，释放上个场景的界面（再打开时重新建），打开新场景的第一个界面。
    /// 界面管理器、JobManager 和 EventSystem 在第一次切换时创建，跨场景保留。
    /// </summary>
    public class SceneService
    {
        /// <summary>
        /// Created once, when the class is first used; every caller shares this instance.
        /// </summary>
        public static SceneService Instance { get; } = new SceneService();

        public void ShowLoginScene()
        {
            SwitchScene("Login");
            // Opened after SwitchScene, so ReleaseAllGui has already run and does not close the
            // new GUI.
            GuiManager.Instance.Open(Login.GuiName);
        }

        public void ShowHomeScene()
        {
            SwitchScene("Home");
            GuiManager.Instance.Open(MainGui.GuiName);
        }

        public void ShowChapterScene()
        {
            SwitchScene("Chapter");
            // Subscribing after LoadScene still catches this load, because Unity completes a
            // non-async LoadScene in a later frame.
            SceneManager.sceneLoaded += OnChapterSceneLoaded;
            GuiManager.Instance.Open(ChapterGui.GuiName);
        }

        // 章节地图在场景载入之后建：格子来自章节房间名的地图文件（MapName），开局时再放上事件和两支舰队；拖动地图的摄像机
        private void OnChapterSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            // Unsubscribed first so that later scene loads do not rebuild the chapter map.
            SceneManager.sceneLoaded -= OnChapterSceneLoaded;
            Common.Player player = Global.MainMeManager.MainPlayer;
            GameObject gridGo = new GameObject("CellGrid");
            CellGrid cellGrid = gridGo.AddComponent<CellGrid>();
            cellGrid.hexagonalHexGridGenerator = gridGo.AddComponent<HexagonalHexGridGenerator>();
            // The map file is the Name of the room template for the player's current main and sub
            // chapter.
            cellGrid.hexagonalHexGridGenerator.MapName = Common.RoomD.Instance.GetRoomTemplate(player.MainChapter, player.SubChapter, Common.RoomType.Chapter).Name;
            cellGrid.GameStarted += (sender, e) => PlaceChapterNodes(cellGrid, player);
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            gridGo.AddComponent<MapMove>().eyeCamera = camera.AddComponent<Camera>();
        }

        // 每个事件站在地图文件标出的格子上；舰队停在各自的事件上（0 或不在本图的事件：基地）
        private void PlaceChapterNodes(CellGrid cellGrid, Common.Player player)
        {
            Dictionary<int, EventNode> nodes = new Dictionary<int, EventNode>();
            foreach (KeyValuePair<int, Cell> pair in cellGrid.hexagonalHexGridGenerator.EventCells)
            {
                EventNode node = new GameObject("Event" + pair.Key).AddComponent<EventNode>();
                node.transform.SetParent(cellGrid.transform, false);
                node.transform.position = pair.Value.transform.position;
                node.myEventId = pair.Key;
                node.myCell = pair.Value;
                nodes[pair.Key] = node;
                // If there are several home events, the last one enumerated becomes eventNodeHome.
                if (Common.EventD.Instance.GetEventTemplate(pair.Key).MyType == Common.EventType.EventHome)
                {
                    player.eventNodeHome = node;
                    player.MyHomeEventId = pair.Key;
                }
            }
            EventNode at;
            // The fallback needs a home event on this map; without one, eventNodeHome keeps
            // whatever value it already had.
            player.MyShipsNode = PlaceShips("MyShipsNode", nodes.TryGetValue(player.MyEventId, out at) ? at : player.eventNodeHome);
            player.MyShipsEscortNode = PlaceShips("MyShipsEscortNode", nodes.TryGetValue(player.MyEscortEventId, out at) ? at : player.eventNodeHome);
            // MyShipsNode recomputes these costs whenever a fleet arrives, so they track fleet
            // positions after the map is placed.
            player.MyMainToHomeCost = player.CalcMoveCount(player.MyShipsNode, player.eventNodeHome);
            player.MyEscortToHomeCost = player.CalcMoveCount(player.MyShipsEscortNode, player.eventNodeHome);
        }

        private MyShipsNode PlaceShips(string name, EventNode node)
        {
            MyShipsNode ships = new GameObject(name).AddComponent<MyShipsNode>();
            // Parented to the node's parent, the grid, rather than to the node itself, with the
            // world position copied so the fleet sits on the event.
            ships.transform.SetParent(node.transform.parent, false);
            ships.transform.position = node.transform.position;
            ships.myEventId = node.myEventId;
            ships.myCell = node.myCell;
            return ships;
        }

        public void ShowCombatScene()
        {
            SwitchScene("Combat");
            // No GUI is opened here; CombatGui and SkillGui open in the loaded handler after the
            // field has been built.
            SceneManager.sceneLoaded += OnCombatSceneLoaded;
        }

        // 战斗场景的物体在场景载入之后建：地图（CombatField/CellGrid）、血条、背景按钮、摄像机，再打开战斗界面和支援界面
        private void OnCombatSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            SceneManager.sceneLoaded -= OnCombatSceneLoaded;
            GameObject combatField = new GameObject("CombatField");
            GameObject gridGo = new GameObject("CellGrid");
            gridGo.tag = "Combat";
            gridGo.transform.SetParent(combatField.transform, false);
            CellGrid cellGrid = gridGo.AddComponent<CellGrid>();
            cellGrid.hexagonalHexGridGenerator = gridGo.AddComponent<HexagonalHexGridGenerator>();
            gridGo.AddComponent<CustomUnitGenerator>();
            gridGo.AddComponent<AudioSource>();

            HUDGui hudGui = new GameObject("HUDGui").AddComponent<HUDGui>();
            hudGui.CellGrid = cellGrid;
            hudGui.HUDTemplate = Resources.Load<GameObject>("HudTemplate");
            // The prefab copy is renamed so its name lacks Unity's "(Clone)" suffix.
            Object.Instantiate(Resources.Load<GameObject>("StageControllGui")).name = "StageControllGui";
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();

            GuiManager.Instance.Open(CombatGui.GuiName);
            GuiManager.Instance.Open(SkillGui.GuiName);
        }

        private void SwitchScene(string sceneName)
        {
            // Instance is null before the first switch, so the persistent objects are created only
            // then.
            if (GuiManager.Instance == null)
            {
                CreatePersistentObjects();
            }
            // All GUIs are released before loading, and the Show methods open the new scene's GUI
            // afterwards.
            GuiManager.Instance.ReleaseAllGui();
            SceneManager.LoadScene(sceneName);
        }

        private void CreatePersistentObjects()
        {
            // GuiManager.Awake 设置 Instance 并自己 DontDestroyOnLoad；两个画布是它的子物体，随它保留
            GuiManager guiManager = new GameObject("GuiManager").AddComponent<GuiManager>();
            guiManager.OverlayCanvas = CreateCanvas("OverlayCanvas", guiManager.transform);
            guiManager.CameraCanvas = CreateCanvas("CameraCanvas", guiManager.transform);

            // JobManager 只在 Awake 里设置 Instance，不会自己跨场景保留
            GameObject jobManager = new GameObject("JobManager");
            jobManager.AddComponent<JobManager>();
            Object.DontDestroyOnLoad(jobManager);

            GameObject eventSystem = new GameObject("EventSystem");
            eventSystem.AddComponent<EventSystem>();
            Object.DontDestroyOnLoad(eventSystem);
        }

        private GameObject CreateCanvas(string canvasName, Transform parent)
        {
            GameObject canvas = new GameObject(canvasName);
            canvas.AddComponent<Canvas>();
            // With worldPositionStays false, the canvas keeps its default local transform under
            // the manager.
            canvas.transform.SetParent(parent, false);
            return canvas;
        }
    }
}
