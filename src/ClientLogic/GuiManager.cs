/*
 * Loads UI panel prefabs from Resources under Prefabs/UIPanel/ and caches one instance per name,
 * so that later calls reuse the same object. Each new panel is parented to the overlay or camera
 * canvas that its BelongCanvas selects, placed among its siblings by Order, and initialised once.
 * Open, Close, MutexOpen, CloseOtherAndOpen and CloseAll only toggle cached panels, while
 * ReleaseGui and ReleaseAllGui also destroy them. Opening or closing a panel runs RefreshGuiAudio,
 * which lets at most one open panel play background music. Awake must run before anything reads
 * Instance.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// 界面管理类
    /// </summary>
    public class GuiManager : MonoBehaviour
    {
		/// <summary>
		/// Assigned in Awake and null until then; if a second manager wakes, it replaces the first.
		/// </summary>
		private static GuiManager instance = null;
		public static GuiManager Instance
		{
			get
			{
				return instance;
			}
		}

        // 界面预制的resources路径
        private const string UiPrefabsPath = "Prefabs/UIPanel/";

        // 已加载的ui界面
        private Dictionary<string, BaseGui> loadedUI = new Dictionary<string, BaseGui>();
	
		/// <summary>
		/// Subset of loadedUI whose BelongCanvas is Camera; Load, ReleaseGui and ReleaseAllGui keep
		/// both maps in step.
		/// </summary>
		private Dictionary<string, BaseGui> cameraCanvasUI = new Dictionary<string, BaseGui>();
		
		public void Awake()
		{
			instance = this;
            // Keeps the manager and the panels under it alive across scene loads, so the cache is
            // not lost when the scene changes.
            DontDestroyOnLoad(gameObject);
        }

        public void OnDestroy()
		{
			// Each cached panel is cleaned up, but its object is not destroyed here.
			foreach (var item in this.loadedUI)
			{
				item.Value.Cleanup();
			}
			this.loadedUI.Clear();
			this.cameraCanvasUI.Clear();
		}

        public CellGrid cellGrid;
        public GameObject OverlayCanvas;

        public GameObject CameraCanvas;

        public Camera PerspectiveCamera;
        public event Action<BaseGui> OnGuiOpened;

        private void OnApplicationQuit()
        {

        }

        /// <summary>
        /// A cached name returns at once without calling Init again, so Init runs once per
        /// instance; only a first load instantiates, registers, parents, sorts and initialises.
        /// </summary>
        public BaseGui Load(string guiName)
        {
            if (loadedUI.ContainsKey(guiName))
            {
                return loadedUI[guiName];
            }

			GameObject prefab = Resources.Load<GameObject>(UiPrefabsPath + guiName);
			GameObject uiGo = Instantiate(prefab);

			BaseGui gui = uiGo.GetComponent<BaseGui>();
			loadedUI.Add(guiName, gui);
			if (gui.BelongCanvas == CanvasType.Camera)
			{
				this.cameraCanvasUI.Add(guiName, gui);
			}

			GameObject belongCanvasGo = this.getBelongCanvasGo(gui.BelongCanvas);
			// Passing false keeps the prefab's local layout values instead of preserving its world
			// position.
			uiGo.transform.SetParent(belongCanvasGo.transform, false);
			// Must follow SetParent, because sorting walks the new parent's children.
			this.setSiblingIndex(gui);
			gui.Init();
			return gui;
		}

		public BaseGui Open(string guiName)
        {
			BaseGui gui = this.Load(guiName);
			// A panel that is already open is neither reopened nor reported through OnGuiOpened,
			// but audio is refreshed either way.
			if (!gui.IsOpened)
			{
				gui.Open();
				this.OnGuiOpened.SafeInvoke(gui);
			}

			this.RefreshGuiAudio(gui);
			return gui;
        }

        /// <summary>
        /// Closes every other open panel with the same Order. Example: opening A (Order 2) closes
        /// an open B (Order 2) and leaves an open C (Order 3).
        /// </summary>
        public BaseGui MutexOpen(string guiName)
        {
            BaseGui gui = this.Open(guiName);
            foreach (var item in loadedUI)
            {
                if (item.Value.IsOpened && item.Value.Order == gui.Order && item.Key != guiName)
                {
                    item.Value.Close();
                }
            }

            return gui;
        }

        public BaseGui GetGui(string guiName)
        {
            if (loadedUI.ContainsKey(guiName))
            {
                return loadedUI[guiName];
            }

            return null;
        }

        /// <summary>
        /// An unknown name does nothing here and does not throw; audio is still recomputed.
        /// </summary>
        public void Close(string guiName)
		{
			BaseGui gui = this.GetGui(guiName);
			if (gui != null && gui.IsOpened)
			{
                gui.Close();
			}

            this.RefreshGuiAudio(gui);
        }

        /// <summary>
        /// A panel is closed when except is null or returns true for it, so the predicate chooses
        /// what to close rather than what to keep; the named panel is skipped and then opened.
        /// </summary>
        public BaseGui CloseOtherAndOpen(string guiName, Func<BaseGui, bool> except = null)
		{
			foreach (var item in this.loadedUI)
			{
				if (item.Key == guiName)
				{
					continue;
				}

				if (item.Value.IsOpened)
				{
					if (except == null || except(item.Value))
					{
						item.Value.Close();
					}
				}
			}

			var gui = this.Open(guiName);
			return gui;
		}

		public void CloseAll(Func<BaseGui,bool> except=null)
		{
			foreach(var item in this.loadedUI)
			{
				if(item.Value.IsOpened)
				{
					if(except == null || except(item.Value))
					{
						item.Value.Close();
					}
				}
			}
		}

		/// <summary>
		/// Removes the name from both maps before the deferred Destroy, so a later Load builds a
		/// fresh instance.
		/// </summary>
		public void ReleaseGui(string guiName)
		{
			BaseGui gui = this.GetGui(guiName);
			if (gui == null)
			{
				return;
			}

			gui.Close();
			gui.Cleanup();
			this.loadedUI.Remove(guiName);
			if (this.cameraCanvasUI.ContainsKey(guiName))
			{
				this.cameraCanvasUI.Remove(guiName);
			}
			GameObject.Destroy(gui.gameObject);
		}

		public void ReleaseAllGui()
		{
			foreach (var item in this.loadedUI)
			{
				item.Value.Close();
				item.Value.Cleanup();
				GameObject.Destroy(item.Value.gameObject);
			}
			this.loadedUI.Clear();
			this.cameraCanvasUI.Clear();
		}

		/// <summary>
		/// Returns true for null, for a chapter or combat panel itself, or when neither of those
		/// two panels is open; any other panel counts as not normal while either of them is open.
		/// </summary>
		private bool IsNormalUI(BaseGui baseGui)
		{
			if (baseGui == null)
			{
				return true;
			}

			if (baseGui as ChapterGui || baseGui as CombatGui)
			{
				return true;
			}

			ChapterGui chapterGui = this.GetGui(ChapterGui.GuiName) as ChapterGui;
			if (chapterGui != null && chapterGui.IsOpened)
			{
				return false;
			}

			CombatGui combatGui = this.GetGui(CombatGui.GuiName) as CombatGui;
			if (combatGui != null && combatGui.IsOpened)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Result depends only on loadedUI, not on the argument. With music on, the open panel with
		/// bgm and the highest Order plays; on equal Order the one enumerated later wins because of
		/// &lt;=. Example: A (Order 1) then B (Order 3) both open: A is switched on, then off as B
		/// takes over.
		/// </summary>
		public void RefreshGuiAudio(BaseGui baseGui)
		{
			BaseGui curShowGui = null;
			foreach (BaseGui gui in loadedUI.Values)
			{
                // With music disabled, every panel's bgm is switched off, including panels without
                // HasBgm.
                if (!Singleton<DataManager>.getInstance().ClientSeting.DisplayMusic)
                {
                    gui.SetBgmState(false);
                    continue;
                }

				if (!gui.HasBgm)
				{
					continue;
				}

				if (!gui.IsOpened)
				{
					gui.SetBgmState(false);
					continue;
				}

				if (curShowGui == null)
				{
					curShowGui = gui;
					curShowGui.SetBgmState(true);
				}
				else if (curShowGui.Order <= gui.Order)
				{
					curShowGui.SetBgmState(false);
					gui.SetBgmState(true);
					curShowGui = gui;
				}
				else
				{
					gui.SetBgmState(false);
				}
			}
		}

		/// <summary>
		/// Any CanvasType other than Camera or Overlay yields null.
		/// </summary>
		private GameObject getBelongCanvasGo(CanvasType canvasType)
        {
            GameObject result = null;
            switch (canvasType)
            {
                case CanvasType.Camera:
                    result = this.CameraCanvas;
                    break;
                case CanvasType.Overlay:
                    result = this.OverlayCanvas;
                    break;
            }

            return result;
        }

		/// <summary>
		/// A new panel sits last after SetParent; it moves to the index of the first sibling with a
		/// greater Order. Example: sibling orders [1,3,5] and new Order 3 → it takes index 2, ahead
		/// of 5 and behind the existing 3.
		/// </summary>
		private void setSiblingIndex(BaseGui ui)
		{
			foreach (Transform trans in ui.transform.parent)
			{
				BaseGui otherUi = trans.gameObject.GetComponent<BaseGui>();
				if (otherUi != null && otherUi.Order > ui.Order)
				{
					ui.transform.SetSiblingIndex(trans.GetSiblingIndex());
					break;
				}
			}
		}
	}
}
