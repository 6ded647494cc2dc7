/*
 * Shows tutorial guide bubbles. ShowGuide checks the tutorial setting and GuideD, opens the panel
 * through GuiManager and calls Init. Init shows the bubble for the template's direction and
 * anchors it on a tagged Guide object, which is then followed each frame. In combat it instead
 * anchors on a target hex cell, and SelectCell then holds the panel open until CanClickCoord sees
 * that cell clicked. Other dismissals (any mouse press, the listener or the sure button) go
 * through OnClickImpl. OnClickImpl waits frameInterval frames, then raises OnClick and OnConfirm,
 * closes the panel, may replay the click to the UI beneath, and raises OnGuideClose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClientLogic;
using Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Guide : BaseGui
{
	public static readonly string GuiName = "GuidePanel";
    public GameObject myUpLeftGo;
	public GameObject myUpRightGo;
	public GameObject myDownLeftGo;
	public GameObject myDownRightGo;
    public GameObject myUpGo;
    public GameObject myDownGo;
	
    public Button mySureBtn;

	public GameObject myForceGo; //是否显示强制引导
	/// <summary>
	/// OnClickImpl ignores calls until this many frames have passed since Init.
	/// </summary>
	int frameInterval= 10;
	/// <summary>
	/// Text组件引用组
	/// </summary>
	Text myTextUpLeft;
	/// <summary>
	/// Filled in Awake from the children of the matching direction objects.
	/// </summary>
	Text myTextUpRight;
	Text myTextDownLeft;
	Text myTextDownRight;
	Text myTextUp;
	Text myTextDown;

	/// <summary>
	/// When set, OnClickImpl forwards the dismissing click to the UI under the pointer.
	/// </summary>
	bool simulationClick = false;

	// 是否定点引导
	public bool SelectCell = false;

	// 引导坐标
	public int TargetUnitX;
	public int TargetUnitY;

	// 鼠标按下的帧数
	private int frameCount = 0;

	// 是否强制引导，强制引导不能点击界面其他空白区域消失
	private bool force = false;

	/// <summary>
	/// 唯一监听键
	/// </summary>
	private UGUIEventListener myEventListener;
	GameObject targetGo=null;
	/// <summary>
	/// Static because SimulateClick is static; ShowGuide sets it after Init, so it holds the latest
	/// guide shown.
	/// </summary>
	static string myGuideName;
	private event Action OnConfirm;
	private event Action OnGuideClose;

	public event Action<Guide> OnClick;

	/// <summary>
	/// 初始化赋值引用
	/// </summary>
	private void Awake()
	{
		this.myTextUpLeft = this.myUpLeftGo.GetComponentInChildren<Text>();
		this.myTextUpRight = this.myUpRightGo.GetComponentInChildren<Text>();
		this.myTextDownLeft = this.myDownLeftGo.GetComponentInChildren<Text>();
		this.myTextDownRight = this.myDownRightGo.GetComponentInChildren<Text>();
		myTextUp = this.myUpGo.GetComponentInChildren<Text>();
		myTextDown = this.myDownGo.GetComponentInChildren<Text>();

        this.myEventListener = UGUIEventListener.Get(this.gameObject);
        // Remove-then-add keeps a single subscription.
        this.myEventListener.MyOnClick -= this.MyEventListener_onClick;
        this.myEventListener.MyOnClick += this.MyEventListener_onClick;
        
		mySureBtn.onClick.AddListener(OnSureClick);
	}

	/// <summary>
	/// Both the tutorial setting and GuideD.TryGuide must pass.
	/// </summary>
	public static bool CanShowGuide(string guideName)
	{
		if(!Singleton<DataManager>.getInstance().ClientSeting.ShowTutorial)
		{
			return false;
		}

		if (!Common.GuideD.Instance.TryGuide(guideName))
		{
			return false;
		}

		return true;
	}
	/// <summary>
	/// 向外调用该方法以加载引导界面并初始化数据
	/// </summary>
	public static bool ShowGuide(string guideName, Action onConfirm = null, Action onGuideClose = null,bool needClick=false)
	{
		if (!CanShowGuide(guideName))
		{
			return false;
		}
		
		Guide guide = GuiManager.Instance.Open(GuiName) as Guide;
		// Set active explicitly before Init touches child objects.
		guide.gameObject.MySetActive(true);
		guide.Init(guideName, onConfirm, onGuideClose, needClick);

		Guide.myGuideName = guideName;
		return true;
	}


	/// <summary>
	/// Gates map-cell clicks. With no guide loaded or open, the action runs and true is returned.
	/// While SelectCell is pending, only the exact target runs the action and continues the guide.
	/// Example: target (3,4): clicking (3,4) passes, while (3,5) returns false and the action does
	/// not run.
	/// </summary>
	public static bool CanClickCoord(Vector2 coord, Action clickAction)
	{
		Guide guide = GuiManager.Instance.GetGui(GuiName) as Guide;
		if (guide == null)
		{
			clickAction.SafeInvoke();
			return true;
		}

		if (!guide.IsOpened)
		{
			clickAction.SafeInvoke();
			return true;
		}

		if (guide.SelectCell && Math.Abs(coord.x - guide.TargetUnitX) < float.Epsilon && Math.Abs(coord.y - guide.TargetUnitY) < float.Epsilon)
		{
			// Cleared before OnClickImpl, which would otherwise refuse to close.
			guide.SelectCell = false;
			clickAction.SafeInvoke();
			guide.OnClickImpl();
			return true;
		}

		return false;
	}
	/// <summary>
	/// Init图之text数据
	/// </summary>
	public void Init(string guideName, Action onConfirm, Action onGuideClose = null, bool needClick = false)
	{
		// Start of the frameInterval window.
		frameCount = Time.frameCount;
		SelectCell = false;
		this.OnConfirm = onConfirm;
		this.OnGuideClose = onGuideClose;
		this.simulationClick = needClick;
		Common.GuideTemplate guideTemplate = Common.GuideD.Instance.GetGuideTemplate(guideName);
		Common.GuideDirection dir = guideTemplate.Direction;
		this.force = guideTemplate.Force;
		this.myForceGo.MySetActive(this.force);
		this.targetGo = null;
		// Exactly one direction bubble is active, but all six texts get the same content.
		this.myUpLeftGo.MySetActive(dir == Common.GuideDirection.UpLeft);
		this.myUpRightGo.MySetActive(dir == Common.GuideDirection.UpRight);
        this.myDownLeftGo.MySetActive(dir == Common.GuideDirection.DownLeft);
        this.myDownRightGo.MySetActive(dir == Common.GuideDirection.DownRight);
        this.myUpGo.MySetActive(dir == Common.GuideDirection.Up);
        this.myDownGo.MySetActive(dir == Common.GuideDirection.Down);

        this.myTextUpLeft.text = guideTemplate.Content;
        this.myTextUpRight.text = guideTemplate.Content;    //文本内容
		this.myTextDownLeft.text = guideTemplate.Content;
		this.myTextDownRight.text = guideTemplate.Content;
		this.myTextUp.text = guideTemplate.Content;
		this.myTextDown.text = guideTemplate.Content;

		if (!string.IsNullOrEmpty(guideTemplate.GuideTargetCode))
		{
			// The loop does not break, so the last matching tagged object becomes the anchor.
			GameObject[] gos = GameObject.FindGameObjectsWithTag("Guide");
			foreach (var item in gos)
			{
				GuideId guide = item.GetComponent<GuideId>();
				if (guide == null)
				{
					continue;
				}

				if(guide.GuideAliasName == guideTemplate.GuideTargetCode)
				{
					gameObject.transform.position = item.transform.position;
					this.targetGo = item;
				}
			}
		}
		else if (Global.MainMeManager.MainPlayer.InCombat)
		{
			// 加载引导点
			GameObject combatTilesGo = GameObject.FindGameObjectWithTag("Combat");
            // Without a Combat-tagged map, Init stops with SelectCell still false, so ordinary
            // clicks can dismiss the guide.
            if (combatTilesGo == null)
            {
                Common.LogUtils.Error(string.Format("找不到战斗地图，请检查引导是否配置正确"));
                return;
            }
			Camera mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
			// Fewer than two coordinates fall back to the first unit of commander number 1; if
			// none exists, Init returns with SelectCell false.
			if (guideTemplate.CellCoord == null || guideTemplate.CellCoord.Count < 2)
			{
				var units = Singleton<CombatInfoManager>.getInstance().CurCombat.Units.FindAll(u => u.CommanderNumber.Equals(1));
				var mainCommander = units.FirstOrDefault();
				if (mainCommander==null)
				{
					return;
				}

				this.TargetUnitX = (int)mainCommander.Cell.OffsetCoord.x;
				this.TargetUnitY = (int)mainCommander.Cell.OffsetCoord.y;
			}
			else
			{
				TargetUnitX = guideTemplate.CellCoord[0];
				TargetUnitY = guideTemplate.CellCoord[1];
			}
			

			// Set before positioning, so dismissal is blocked even if no cell matches.
			SelectCell = true;
			CellGrid cellGrid = combatTilesGo.GetComponent<CellGrid>();
			foreach (var cell in cellGrid.Cells)
			{
				// Every cell is treated as a Hexagon; the panel is moved to the matching cell's
				// screen point.
				Hexagon hexagon = cell as Hexagon;
				if (Math.Abs (hexagon.OffsetCoord.x - TargetUnitX) < float.Epsilon) {
					if (Math.Abs (hexagon.OffsetCoord.y - TargetUnitY) < float.Epsilon) {
						Vector3 screenPos = mainCamera.WorldToScreenPoint (hexagon.transform.position);
						this.gameObject.transform.position = screenPos;
					}
				}
			}
		}
	}

	private void Update()
	{
		// Any left-button press counts as a background click, so it obeys force.
		MousePick();
		if(this.targetGo!=null)
		{
			// Keeps the bubble on a moving target.
			base.gameObject.transform.position = this.targetGo.transform.position;
		}

	}

	private void MobileClick()
	{
		if( Input.touchCount != 1)
		{
            return;
		}

		if(Input.GetTouch(0).phase == TouchPhase.Began)
		{
			this.CloseWindow(Input.GetTouch(0).position);
		}
	}

    private void MousePick()
    {
		if (Input.GetMouseButtonDown(0))
		{
			this.CloseWindow(Input.mousePosition);
		}
    }

	private void CloseWindow(Vector3 pos)
	{
		MyEventListener_onClick(null);
	}

	/// <summary>
	/// 监听关闭界面以及OnConfirm回调
	/// </summary>
	/// <param name="go"></param>
    private void MyEventListener_onClick(GameObject go)
	{
		// Forced guides ignore background clicks; the sure button calls OnClickImpl directly and
		// still closes them.
		if (this.force)
		{
			return;
		}
		this.OnClickImpl();
	}
	void OnSureClick()
	{
		this.OnClickImpl();
	}
	void OnClickImpl()
	{
		// Example: Init at frame 100, a click at 105 gives 5 < 10 and is ignored; at 110 it goes
		// through.
		if(Time.frameCount - frameCount < frameInterval)
		{
			return;
		}

		if (this.SelectCell)
		{
			return;
		}

		if (OnClick!=null)
		{
			OnClick(this);
		}

		// Order: OnConfirm, Close, optional replayed click, then OnGuideClose.
		OnConfirm.SafeInvoke();
		this.Close();

		if (this.simulationClick)
		{
			SimulateClick();
		}
		OnGuideClose.SafeInvoke();
	}

	/// <summary>
	/// Raycasts the UI at the current mouse position and acts only with more than one hit. If the
	/// guide template lists any cell coordinate, every hit gets a click. Otherwise only the first
	/// hit carrying GuideClick, on itself or its parent, gets one.
	/// </summary>
	private static void SimulateClick()
	{
		PointerEventData pointerEvenetData = new PointerEventData(EventSystem.current);
		pointerEvenetData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		List<RaycastResult> hitlist = new List<RaycastResult>();
		EventSystem.current.RaycastAll(pointerEvenetData, hitlist);
		Common.GuideTemplate guideTemplate = Common.GuideD.Instance.GetGuideTemplate(myGuideName);
		bool hasCell = guideTemplate.CellCoord != null && guideTemplate.CellCoord.Count > 0;
		if (hitlist.Count > 1)
		{
			foreach (var item in hitlist)
			{
				if (hasCell)
				{
					ExecuteEvents.Execute(item.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
					continue;
				}

				if (item.gameObject.GetComponent<GuideClick>() != null)
				{
					ExecuteEvents.Execute(item.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
					break;
				}
				else if (item.gameObject.transform.parent.GetComponent<GuideClick>() != null)
				{
					ExecuteEvents.Execute(item.gameObject.transform.parent.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
					break;
				}
			}
		}
	}
}
