/*
 * Shows the player's stored parts in a recycling vertical scroll list, four slots per row, with
 * four resource counters and buttons that switch to other windows. SetMyStore subscribes to the
 * player's item updates and runs RefreshInfo. RefreshInfo keeps only the items whose ShowStore is
 * true, sizes the scroll list in rows and binds each visible row's slots. RefreshItemInfo then
 * re-runs itself on a short timer and re-binds slots only when the set of visible row indices
 * changes. Every close of this window saves all game data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// 配件仓库
    /// </summary>
    public class MyStore : BaseGui
    {
        /// <summary>
        /// Key passed to GuiManager.Instance.Open to show this window.
        /// </summary>
        public static readonly string GuiName = "MyStore";
        public Button myReturnBtn;
        public Button myEquipBtn;
        public Button myStoreBtn;

        public LoopVerticalScrollRect loopVerticalScrollRect;
        public Text MyStoreNum;


        public Button myInstructionsBtn;

        //底部长条资源
        public Text myOilText;

        public Text myBombText;

        public Text myIronText;

        public Text myAluminumText;

        /// <summary>
        /// Scratch array that RefreshItem reassigns for each row; it holds that row's item slots.
        /// </summary>
        private MyStoreItem[] MyStoreItems;

        /// <summary>
        /// Row components found under the scroll list, inactive ones included; re-fetched on every
        /// check.
        /// </summary>
        private ScrollIndexCallback1[] myScrollIndexCallback1s;

        /// <summary>
        /// Slots per row. It sets the row count and maps a row and column to a list position.
        /// </summary>
        private int perColCount = 4;

        /// <summary>
        /// Row indices seen at the last IsItemChanged call, in child order; later calls compare
        /// against it to detect scrolling.
        /// </summary>
        private List<int> myItemIndexs = new List<int>();

        /// <summary>
        /// Toggle last chosen as the order key. Awake starts it as the type toggle.
        /// </summary>
        private Toggle mySelectToggle;

        /// <summary>
        /// Flipped when the selected toggle turns on again; reset to false when a different toggle
        /// is chosen.
        /// </summary>
        private bool ascendingOrder;

        public Toggle myToggleType;

        public Toggle myToggleRare;

        public Toggle myToggleWeight;

        public Toggle myToggleStock;

        void Awake()
        {
            myReturnBtn.onClick.AddListener(OnClickReturn);
            myEquipBtn.onClick.AddListener(OnClickEquip);
            myStoreBtn.onClick.AddListener(OnClickStore);
            myInstructionsBtn.onClick.AddListener(OnClickInstructions);
            myToggleType.onValueChanged.AddListener(value => { onToggleValueChanged(myToggleType, value); });

            myToggleRare.onValueChanged.AddListener(value => { onToggleValueChanged(myToggleRare, value); });

            myToggleWeight.onValueChanged.AddListener(value => { onToggleValueChanged(myToggleWeight, value); });

            myToggleStock.onValueChanged.AddListener(value => { onToggleValueChanged(myToggleStock, value); });
            // The type toggle starts as the selection with ascendingOrder false, so the next
            // turn-on of that toggle flips the order instead of reselecting it.
            mySelectToggle = myToggleType;
            ascendingOrder = false;
        }

        /// <summary>
        /// Entry point after the window opens. The -= before += keeps a single subscription if this
        /// is called repeatedly. RefreshInfo runs unforced, so slots are bound only when the
        /// visible rows differ from the cache; the cache starts empty.
        /// </summary>
        public void SetMyStore()
        {
            Common.Player myPlayer = Global.MainMeManager.Player;
            if (myPlayer != null)
            {
                myPlayer.OnItemUpdated -= OnMyStoreUpdated;
                myPlayer.OnItemUpdated += OnMyStoreUpdated;
            }
            RefreshInfo();
        }

        /// <summary>
        /// Unsubscribes so item updates no longer refresh this window. SetMyStore must run again to
        /// resubscribe.
        /// </summary>
        void OnDisable()
        {

            Common.Player myPlayer = Global.MainMeManager.Player;
            if (myPlayer != null)
            {
                myPlayer.OnItemUpdated -= OnMyStoreUpdated;
            }
        }

        private void onToggleValueChanged(Toggle toggle, bool isOn)
        {
            // Only turn-on events are handled; turn-off events are ignored.
            if (isOn)
            {
                if (mySelectToggle == toggle)
                {
                    ascendingOrder = !ascendingOrder;
                }
                else
                {
                    mySelectToggle = toggle;
                    ascendingOrder = false;
                }
                // Jumps back to the first row and forces a rebind, even if the visible row indices
                // end up unchanged.
                loopVerticalScrollRect.SrollToCell(0, 1f);
                RefreshInfo(true);
            }
        }

        /// <summary>
        /// Filters rather than reorders: it returns a new list of the items whose ShowStore is
        /// true, in source order, and leaves the input list as it was.
        /// </summary>
        private List<Item> SortItem(List<Item> list)
        {
            List<Item> tmpList = new List<Item>();
            foreach (var item in list)
            {
                if (item.ShowStore)
                {
                    tmpList.Add(item);
                }
            }
            return tmpList;
        }

        /// <summary>
        /// Item-update handler. It forces a rebind because item data can change without any scroll
        /// movement.
        /// </summary>
        private void OnMyStoreUpdated()
        {
            RefreshInfo(true);
        }
        /// <summary>
        /// Opens the instructions window with the key Role2.
        /// </summary>
        void OnClickInstructions()
        {
            MyInstructions gui = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            gui.SetMyInstructions("Role2");
        }

        /// <summary>
        /// Does nothing while the window is inactive in the hierarchy. Otherwise it refreshes the
        /// grid, then the resource counters, and passes force on to RefreshItemInfo.
        /// </summary>
        void RefreshInfo(bool force = false)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            RefreshDetail();
            RefreshItemInfo(force);
            RefreshBaseInfo();
        }

        private void RefreshDetail()
        {

        }

        private void RefreshItemInfo(bool force = false)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            // The grid reads myItemList from Player, while RefreshBaseInfo reads MainPlayer.
            List<Item> list = Global.MainMeManager.Player.myItemList;

            list = SortItem(list);

            var cout = list.Count;
            MyStoreNum.text = string.Format("库存物品数:{0}", cout);
            // Row count rounds up by integer division: 9 items give (9-1)/4+1 = 3 rows and 8 give
            // 2. An empty store gives (-1)/4+1 = 1 row, because C# division truncates toward zero,
            // so one row of blank slots is still shown.
            int num = (cout - 1) / perColCount + 1;
            if (loopVerticalScrollRect == null)
            {
                return;
            }
            // Cells are rebuilt only when the row total differs from the current one.
            if (loopVerticalScrollRect.totalCount != num)
            {
                loopVerticalScrollRect.totalCount = num;
                loopVerticalScrollRect.RefillCells();
            }
            RefreshItem(force);

            // Every call, whatever its caller, schedules one more unforced call after 0.1. The
            // chain stops only when the window is inactive or the scroll list is missing, because
            // both cases return before this point.
            JobManager.Instance.AddJobEventHandler(0.1f, jobEventInfo =>
            {
                RefreshItemInfo(false);
            });
        }

        /// <summary>
        /// Returns true when the number of row components differs from the cache, or when any row's
        /// index differs at the same position; the cache is replaced in both cases. Example: cached
        /// [0,1,2] and now [1,2,3] after a scroll gives true. An unchanged [0,1,2] gives false and
        /// keeps the cache.
        /// </summary>
        private bool IsItemChanged()
        {
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            int index = 0;
            bool isChanged = false;
            int oldCount = myItemIndexs.Count;
            int newCount = myScrollIndexCallback1s.Length;
            List<int> list = new List<int>();
            foreach (var myScrollIndexCallback1 in myScrollIndexCallback1s)
            {
                list.Add(myScrollIndexCallback1.myIndex);
                // The oldCount guard skips positions past the end of the cached list; the count
                // check below catches those.
                if ((oldCount > index) && (myItemIndexs[index] != list[index]))
                {
                    isChanged = true;
                }
                index++;
            }
            if (oldCount != newCount)
            {
                myItemIndexs = list;
                return true;
            }
            if (isChanged)
            {
                myItemIndexs = list;
            }
            return isChanged;
        }

        private void RefreshItem(bool force = false)
        {
            // Unless forced, returns early when the visible rows have not changed.
            if (!force && !IsItemChanged())
            {
                return;
            }

            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            
            List<Item> list = Global.MainMeManager.Player.myItemList;
            list = SortItem(list);
            int count = list.Count;
            
            foreach (var myScrollIndexCallback1 in myScrollIndexCallback1s)
            {
                MyStoreItems = myScrollIndexCallback1.GetComponentsInChildren<MyStoreItem>(true);
                for (int columnIndex = 0; columnIndex < perColCount; columnIndex++)
                {
                    // Maps row and column to a list position: row 2, column 1 gives 2*4+1 = 9.
                    // Positions at or past the filtered count get null, which hides that slot's
                    // button.
                    int dataIndex = myScrollIndexCallback1.myIndex * perColCount + columnIndex;
                    // Indexes columns 0 to perColCount-1, so every row needs at least that many
                    // MyStoreItem components.
                    MyStoreItem myStoreItem = MyStoreItems[columnIndex];
                    myStoreItem.gameObject.MySetActive(true);
                    if (dataIndex < count)
                    {
                        myStoreItem.SetStoreItem(list[dataIndex]);
                    }
                    else
                    {
                        myStoreItem.SetStoreItem(null);
                    }
                }
            }
        }

        /// <summary>
        /// Each counter shows the player's formatted amount text for one resource class id.
        /// </summary>
        private void RefreshBaseInfo()
        {
            // 角色基础信息
            Common.Player player = Global.MainMeManager.MainPlayer;

            myOilText.text = string.Format("{0}", player.GetPropertyAmountDesc(Common.Const.OIL_CLASS_ID));

            myBombText.text = string.Format("{0}", player.GetPropertyAmountDesc(Common.Const.BOMB_CLASS_ID));

            myIronText.text = string.Format("{0}", player.GetPropertyAmountDesc(Common.Const.IRON_CLASS_ID));

            myAluminumText.text = string.Format("{0}", player.GetPropertyAmountDesc(Common.Const.ALUMINUM_CLASS_ID));
        }

        void OnClickReturn()
        {
            // Close runs first and saves data, then the main window opens.
            Close();
            GuiManager.Instance.Open(MainGui.GuiName);
        }

        void OnClickEquip()
        {
            // The equip window is opened, activated and set up before this window closes and
            // saves.
            BaseGui gui = GuiManager.Instance.Open(MyEquip.GuiName);
            gui.gameObject.MySetActive(true);
            (gui as MyEquip).SetMyEquip();
            Close();
        }

        void OnClickStore()
        {
        }

        private void SetTextContent(Text target, string content)
        {

            // Null targets are skipped, so an unassigned Text field is tolerated.
            if (target != null)
            {
                target.text = content;
            }
        }

        private void MobileClick()
        {
            // Acts only when exactly one touch is present and that touch has just begun. Its
            // screen position goes to CloseWindow.
            if (Input.touchCount != 1)
            {
                return;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                CloseWindow(Input.GetTouch(0).position);
            }
        }

        private void MousePick()
        {
            // A left mouse press this frame passes the pointer position to CloseWindow.
            if (Input.GetMouseButtonDown(0))
            {
                CloseWindow(Input.mousePosition);
            }
        }

        private void CloseWindow(Vector3 pos)
        {
            RectTransform rt = GetComponent<RectTransform>();
            // A point inside this object's RectTransform, tested with Camera.current, is ignored;
            // any other point closes the window.
            if (RectTransformUtility.RectangleContainsScreenPoint(rt, pos, Camera.current))
            {
                return;
            }
            Close();
        }


        public override void Close()
        {
            base.Close();
            // Runs after the base close on every close of this window, including the return and
            // equip buttons.
            MyGameSaveD.Instance.SaveAllData();
        }
    }
}
