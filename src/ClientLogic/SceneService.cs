using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace ClientLogic
{
    /// <summary>
    /// 场景切换：载入场景，关掉上个场景的界面，打开新场景的第一个界面。
    /// 界面管理器、JobManager 和 EventSystem 在第一次切换时创建，跨场景保留。
    /// </summary>
    public class SceneService
    {
        public static SceneService Instance { get; } = new SceneService();

        public void ShowLoginScene()
        {
            SwitchScene("Login");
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
            GuiManager.Instance.Open(ChapterGui.GuiName);
        }

        public void ShowCombatScene()
        {
            SwitchScene("Combat");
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
            Object.Instantiate(Resources.Load<GameObject>("StageControllGui")).name = "StageControllGui";
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();

            GuiManager.Instance.Open(CombatGui.GuiName);
            GuiManager.Instance.Open(SkillGui.GuiName);
        }

        private void SwitchScene(string sceneName)
        {
            if (GuiManager.Instance == null)
            {
                CreatePersistentObjects();
            }
            GuiManager.Instance.CloseAll();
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
            canvas.transform.SetParent(parent, false);
            return canvas;
        }
    }
}
