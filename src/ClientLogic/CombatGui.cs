/*
 * Drives the battle screen. The static entry points look up the open instance through GuiManager
 * and forward to instance methods, so other code can log messages or show unit info without
 * holding a reference. Open fills the title and goal from the room template of the main player's
 * current map and wires the buttons. It also clears the log and starts a console refresh loop that
 * repeats every 0.1 s while the screen is open. RegiseterOnChange binds to the current CellGrid
 * from CombatInfoManager and subscribes to its box, round and air-control events, polling until a
 * combat exists. Close removes the listeners and those subscriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common;
using UnityEngine.UI;


namespace ClientLogic
{
	// 战斗界面
	public class CombatGui : BaseGui
	{
		/// <summary>
		/// Key that every static entry point passes to GuiManager.GetGui; when that returns null
		/// the entry point returns without doing anything.
		/// </summary>
		public static readonly string GuiName = "CombatGui";

		//---------------UnityEditor Control------------------------
		public Button BackButton;
		public Button EndTurnButton;
		public Text BattleName;
		public Text BattleTask;
		public Text BoxNum;
		public Text RoundNum;
        public Button SettingBtn;
		public Button ModeBtn;
		public Text ModeText;
		public Text ConsoleText;
		public LoopVerticalScrollRect Consoleview;
		public UnitInfoTemplate UnitInfo;
		public GameObject ActrlBoard;
		public Text MyTotalActrl;
		public Text EnemyTotalActrl;
        public Text MyActrlRatio;
        public Text EnemyActrlRatio;
		public Slider MyActrlRatioSlider;
		public Slider EnemyActrlRatioSlider;

        //---------------------------------------------------
        CellGrid cellGrid;
        ScrollIndexCallback1[] myScrollIndexCallback1s;
		/// <summary>
		/// Set by every new message and cleared only after RefreshConsoleView has pushed the queue
		/// into Consoleview, so messages logged while the view is inactive still appear once it
		/// becomes active.
		/// </summary>
		private bool consoleChange = true;
		/// <summary>
		/// Holds the 40 newest log lines, oldest first, and is the data source copied into
		/// Consoleview.objectsToFill.
		/// </summary>
		Queue<string> consoleQueue = new Queue<string>();

		//---------------管线--------------
		// 添加控制台信息
		public static void ShowConsole( string text )
		{
			// Returns quietly when the screen is not open, so callers can log at any time without
			// checking.
			BaseGui gui = GuiManager.Instance.GetGui( GuiName );
			if ( null == gui )
			{
				return;
			}
			CombatGui combatGui = gui as CombatGui;
			combatGui.SetConsoleMsg( text );
		}

		public static void SetUnitInfo( Unit unit )
		{
			BaseGui gui = GuiManager.Instance.GetGui( GuiName );
			if ( null == gui )
			{
				return;
			}
			CombatGui combatGui = gui as CombatGui;
			combatGui.ShowUnitInfo( unit );
		}

		public static void HideUnitInfo()
		{
			BaseGui gui = GuiManager.Instance.GetGui( GuiName );
			if ( null == gui )
			{
				return;
			}
			CombatGui combatGui = gui as CombatGui;
			combatGui.HideUnit();
		}

		public static void OnDataChanged()
		{
			BaseGui gui = GuiManager.Instance.GetGui( GuiName );
			if ( null == gui )
			{
				return;
			}
			CombatGui combatGui = gui as CombatGui;
			combatGui.OnDataChangedImpl();
		}

		//---------------------------------
		public void ShowUnitInfo( Unit unit )
		{
			UnitInfo.gameObject.SetActive( true );
			UnitInfo.SetUnit( unit );
		}

		public void HideUnit()
		{
			UnitInfo.gameObject.SetActive( false );
		}
		public void OnDataChangedImpl()
		{
		}

		/// <summary>
		/// Button listeners are added here and removed in Close, so each Open must be matched by a
		/// Close or a click would fire its handler more than once.
		/// </summary>
		public override void Open()
		{
			base.Open();
			RegiseterOnChange();
            BoxNum.text = "0";
			BattleName.text = Common.RoomD.Instance.GetRoomTemplate(Global.MainMeManager.MainPlayer.GetMapID()).Chapter;
			BattleTask.text = Common.RoomD.Instance.GetRoomTemplate(Global.MainMeManager.MainPlayer.GetMapID()).WinDesc;

			BackButton.onClick.AddListener(BackHome);
			EndTurnButton.onClick.AddListener(Endturn);
            SettingBtn.onClick.AddListener(OpenSettingGUI);
			ModeBtn.onClick.AddListener( OnChangePlayMode );
			SetModeText();
			consoleQueue.Clear();
			consoleChange = true;
			ConsoleText.text = string.Empty;
			// Starts the self-rescheduling refresh loop; the loop ends by itself once IsOpened
			// turns false.
			RefreshConsoleView();
		}
		void OnEnable()
		{
			RegiseterOnChange();
		}
		/// <summary>
		/// Called from both Open and OnEnable, and again before ending a turn, so it must tolerate
		/// repeated calls.
		/// </summary>
		void RegiseterOnChange()
		{
			CellGrid curGrid = Singleton<CombatInfoManager>.getInstance().CurCombat;
			if (null == curGrid)
			{
				// No combat exists yet, so it retries every 0.1 s until CurCombat is set.
				JobManager.Instance.AddJobEventHandler(0.1f, delegate(JobManager.JobEventInfo ob) 
				{ 
					RegiseterOnChange();
				});
				return;
			}
			if (cellGrid != curGrid)
			{
				cellGrid = curGrid;
				// Removing each handler before adding it keeps exactly one subscription per
				// handler on this grid, even when binding is repeated.
				cellGrid.BoxNumChange -= OnBoxNumChange;
                cellGrid.MyTotalActrlChange -= OnMyTotalActrlChange;
                cellGrid.EnemyTotalActrlChange -= OnEnemyTotalActrlChange;
				cellGrid.RoundNumChange -= OnRoundNumChange;

                cellGrid.BoxNumChange += OnBoxNumChange;
                cellGrid.MyTotalActrlChange += OnMyTotalActrlChange;
                cellGrid.EnemyTotalActrlChange += OnEnemyTotalActrlChange;
                cellGrid.RoundNumChange += OnRoundNumChange;

				// Pushes the grid's current values right away rather than waiting for the next
				// change event.
				OnChanged();
			}
			else if (cellGrid != null)
			{
				// Same grid as before: subscriptions are already in place, so only the displayed
				// values are refreshed.
				OnChanged();
			}

		}
		void OnChanged()
		{
            OnBoxNumChange();
            OnMyTotalActrlChange();
            OnEnemyTotalActrlChange();
            OnRoundNumChange();
		}

		public override void Close()
		{
			base.Close();
			EndTurnButton.onClick.RemoveAllListeners();
			BackButton.onClick.RemoveAllListeners();
			SettingBtn.onClick.RemoveAllListeners();
			ModeBtn.onClick.RemoveAllListeners();
			// Unsubscribes only when a grid was ever bound.
			if (cellGrid)
			{
                cellGrid.BoxNumChange -= OnBoxNumChange;
                cellGrid.MyTotalActrlChange -= OnMyTotalActrlChange;
                cellGrid.EnemyTotalActrlChange -= OnEnemyTotalActrlChange;
				cellGrid.RoundNumChange -= OnRoundNumChange;
				cellGrid = null;
			}
		}

		public void OpenSettingGUI()
        {
			SettingsGui Gui = (SettingsGui)GuiManager.Instance.Open(SettingsGui.GuiName);
			Gui.ShowModelSet(false);			
		}

		public void SetConsoleMsg( string msg )
		{
			if ( ConsoleText != null )
			{
				// The single text line always shows the latest message, while the queue feeds the
				// scrolling history.
				ConsoleText.text = msg;
				consoleQueue.Enqueue(msg);
				// Trims from the front, so after a 41st message the oldest one is dropped.
				while (consoleQueue.Count > 40)
				{
					consoleQueue.Dequeue();
				}
			}
			consoleChange = true;
		}

		private void OnChangePlayMode()
		{
			ClientSetting clientSetting = Singleton<DataManager>.getInstance().ClientSeting;
			int playMode = (int)clientSetting.PlayMode;
			++playMode;
			// Cycles the mode through 0, 1, 2 and wraps from 2 back to 0.
			playMode %= 3;
			clientSetting.PlayMode = (PlayMode)playMode;
			SetModeText();
		}
		private void SetModeText()
		{
			ClientSetting clientSetting = Singleton<DataManager>.getInstance().ClientSeting;
			if (clientSetting.PlayMode == PlayMode.Manual)
			{
				ModeText.text = "全手动移动和攻击";
			}
			else if (clientSetting.PlayMode == PlayMode.HalfAuto)
			{
				ModeText.text = "手动移动+自动攻击";
			}
			else
			{
				ModeText.text = "全自动战斗";
			}
		}

		private void OnBoxNumChange()
		{
			BoxNum.text = cellGrid.BoxNum.ToString();
		}

		private void OnMyTotalActrlChange()
		{
			SetTextContent(MyTotalActrl, string.Format("我方制空 {0}",cellGrid.MyTotalActrl));
			SetTextContent(MyActrlRatio, string.Format("{0}%", (int)(cellGrid.MyActrlRatio * 100)));
			// The slider is offset by 0.2 from the ratio; for example, a ratio of 0.75 shows "75%"
			// and sets the slider to 0.55.
			MyActrlRatioSlider.value = cellGrid.MyActrlRatio - 0.2f;
			RefreshInfo();
        }

		private void OnEnemyTotalActrlChange()
		{
			SetTextContent(EnemyTotalActrl, string.Format("敌方制空 {0}", cellGrid.EnemyTotalActrl));
			SetTextContent(EnemyActrlRatio, string.Format("{0}%", (int)(cellGrid.EnemyActrlRatio * 100)));
			EnemyActrlRatioSlider.value = cellGrid.EnemyActrlRatio - 0.2f;
			RefreshInfo();
        }
		private void OnRoundNumChange()
		{
			SetRoundNum(cellGrid.RoundNum);
		}

		void Endturn()
		{
			RegiseterOnChange();
			// Rebinding first makes sure cellGrid points at the current combat before the turn is
			// ended.
			cellGrid.EndTurn( 0 );
        }

		void BackHome()
		{
			CellGrid curGrid = Singleton<CombatInfoManager>.getInstance().CurCombat;
			if (cellGrid != curGrid)
			{
				cellGrid = curGrid;
			}
			// Ends the current combat as not won, with the flee reason string.
			cellGrid.EndGame(false, "逃跑");
		}
		void SetTextContent(Text target, string content)
		{
			if (target != null)
			{
				target.text = content;
			}
		}
		void SetRoundNum(int roundNum)
		{
			if (RoundNum)
			{
				RoundNum.text = string.Format("第{0}回合", roundNum);
			}
		}
		void SetMyTotalActrl(int MyTotalActrl)
		{
			if (this.MyTotalActrl)
			{
				this.MyTotalActrl.text = string.Format("我方制空 {0}", MyTotalActrl);
			}
		}
		void SetEnemyTotalActrl(int EnemyTotalActrl)
		{
			if (this.EnemyTotalActrl)
			{
				this.EnemyTotalActrl.text = string.Format("敌方制空 {0}", EnemyTotalActrl);
			}
		}
		void SetMyActrlRatio(float MyActrlRatio)
		{
			if (this.MyActrlRatio)
			{
				this.MyActrlRatio.text = string.Format("空袭效率 {0}%", (int)(cellGrid.MyActrlRatio * 100f));
			}
		}
		void SetEnemyActrlRatio(float EnemyActrlRatio)
		{
			if (this.EnemyActrlRatio)
			{
				this.EnemyActrlRatio.text = string.Format("空袭效率 {0}%", (int)(cellGrid.EnemyActrlRatio * 100f));
			}
		}
		void OnMoveToggleChange( bool toggleValue )
		{
			ClientSetting clientSetting = Singleton<DataManager>.getInstance().ClientSeting;
			clientSetting.ChangeMoveModel( toggleValue );
		}
		void RefreshInfo()
		{
			// Hides the air-control board when both sides' totals are zero; this method never
			// shows it again.
			if (cellGrid.MyTotalActrl == 0 && cellGrid.EnemyTotalActrl == 0)
			{
				GameObjectD.MySetActive(ActrlBoard,false);
			}
		}

		void RefreshConsoleView()
		{
			if (!IsOpened)
			{
				return;
			}
			// Rebuilds only when something changed and the view is visible; otherwise the flag
			// stays set for a later pass.
			if (consoleChange && (Consoleview.gameObject.activeInHierarchy))
			{
				consoleChange = false;
				Consoleview.objectsToFill = consoleQueue.ToArray();
				// A changed item count needs RefillCells to rebuild the list, while an equal count
				// only needs RefreshCells to redraw the existing cells.
				if (Consoleview.totalCount != consoleQueue.Count)
				{
					Consoleview.totalCount = consoleQueue.Count;
					Consoleview.RefillCells();
				}
				else
					Consoleview.RefreshCells();
			}
			//增加新的JOb
			JobManager.Instance.AddJobEventHandler(0.1f, delegate(JobManager.JobEventInfo ob)
			{
				RefreshConsoleView();
			});
		}
	}
}
