/*
 * Shows the player's equipment as a grid with five slots per row inside a recycling vertical
 * scroll view, alongside the amounts of four base resources. SetMyEquip hooks the player's
 * item-updated event and starts a refresh. Each refresh sorts a copy of the equipment list by the
 * key chosen with the four toggles. It then sizes the scroll view to the needed row count and
 * fills the slots of the row cells that currently exist. Every equipment refresh registers a
 * JobManager callback that runs it again, but slots are only refilled when forced or when the
 * visible row indices in myItemIndexs change. Closing the panel also saves all game data.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

namespace ClientLogic
{
    public class MyEquip : BaseGui
    {
        public static readonly string GuiName = "MyEquip";

        public Button myReturnBtn;
        public Button myEquipBtn;
        public Button myStoreBtn;
        public LoopVerticalScrollRect loopVerticalScrollRect;
        public Text myEquipNum;
        public Button myInstructionsBtn;
        
        public Text myOilText;
        public Text myMoneyText;
        public Text myBombText;
        public Text myIronText;

        public Toggle myToggleType;
        public Toggle myToggleRare;
        public Toggle myToggleWeight;
        public Toggle myToggleStock;

        /// <summary>
        /// Slots per scroll row; each row cell must hold at least this many MyEquipItem children,
        /// because RefreshItem indexes them from 0 to perColCount - 1.
        /// </summary>
        private int perColCount = 5;
        
        /// <summary>
        /// Row indices seen on the scroll cells at the last comparison, in child order;
        /// IsItemChanged compares against this to decide whether slots need refilling.
        /// </summary>
        private List<int> myItemIndexs = new List<int>();
        private MyEquipItem[] myEquipItems;
        private ScrollIndexCallback1[] myScrollIndexCallback1s;

        /// <summary>
        /// Toggle whose key drives SortEquip; it starts as the type toggle, and every sort compares
        /// against this reference.
        /// </summary>
        private Toggle mySelectToggle;
        /// <summary>
        /// Direction of the current sort; false means descending, and it resets to descending
        /// whenever a different sort toggle is chosen.
        /// </summary>
        private bool ascendingOrder;

        void Awake()
        {
            myReturnBtn.onClick.AddListener(OnClickReturn);
            myEquipBtn.onClick.AddListener(OnClickEquip);
            myStoreBtn.onClick.AddListener(OnClickStore);
            myInstructionsBtn.onClick.AddListener(OnClickInstructions);

            myToggleType.onValueChanged.AddListener((bool value) =>
            {
                onToggleValueChanged(myToggleType, value);
            });
            myToggleRare.onValueChanged.AddListener((bool value) =>
            {
                onToggleValueChanged(myToggleRare, value);
            });
            myToggleWeight.onValueChanged.AddListener((bool value) =>
            {
                onToggleValueChanged(myToggleWeight, value);
            });
            myToggleStock.onValueChanged.AddListener((bool value) =>
            {
                onToggleValueChanged(myToggleStock, value);
            });

            // Default sort: by type, descending, until a toggle changes it.
            mySelectToggle = myToggleType;
            ascendingOrder = false;
        }

        public void SetMyEquip()
        {
            var player = Global.MainMeManager.Player;
            if(player != null)
            {
                // Removing before adding keeps exactly one handler registered, even when
                // SetMyEquip is called several times while the panel stays open.
                player.OnItemUpdated -= OnMyEquipUpdated;
                player.OnItemUpdated += OnMyEquipUpdated;
            }
            
            RefreshInfo(false);
        }

        /// <summary>
        /// Unhooks the item event so a hidden panel is not refreshed; SetMyEquip hooks it again on
        /// the next open.
        /// </summary>
        private void OnDisable()
        {
            var player = Global.MainMeManager.Player;
            if (player != null)
            {
                player.OnItemUpdated -= OnMyEquipUpdated;
            }
        }

        /// <summary>
        /// Only the toggle that turns on reacts; the event fired by the toggle turning off is
        /// ignored, so one click sorts once.
        /// </summary>
        private void onToggleValueChanged(Toggle toggle, bool isOn)
        {
            if(isOn)
            {
                // Turning on the toggle that is already the sort key flips the direction; picking
                // another key starts descending, so two clicks on "Rare" give descending and then
                // ascending.
                if (mySelectToggle == toggle)
                    ascendingOrder = !ascendingOrder;
                else
                {
                    mySelectToggle = toggle;
                    ascendingOrder = false;
                }
                // Jumps back to the first row so the re-sorted list is seen from its start, then
                // forces a refill because sorting changes slot contents without changing the
                // visible row indices.
                loopVerticalScrollRect.SrollToCell(0, 1);
                RefreshInfo(true);
            }
        }

        /// <summary>
        /// Returns a sorted copy so the player's own list keeps its order. Without a matching
        /// toggle, the key falls back to ClassId. List.Sort is not stable, so items with equal keys
        /// may come out in any order.
        /// </summary>
        private List<Equip> SortEquip(List<Equip> list)
        {
            List<Equip> newEquipList = new List<Equip>();
            foreach (var equip in list)
            {
                newEquipList.Add(equip);
            }
            
            var player1 = Global.MainMeManager.MainPlayer;
            // Stock sorting asks MainPlayer for the owned amount of each ClassId. Example: with
            // amounts 3 and 7 in descending order, the negated CompareTo puts the item with 7
            // first.
            newEquipList.Sort((Equip a, Equip b) =>
            {
                var aValue = a.ClassId;
                var bValue = b.ClassId;
                if(myToggleType == mySelectToggle)
                {
                    aValue = a.Type;
                    bValue = b.Type;
                }
                else if (myToggleRare == mySelectToggle)
                {
                    aValue = (int)a.Quality;
                    bValue = (int)b.Quality;
                }
                else if (myToggleWeight == mySelectToggle)
                {
                    aValue = a.Weight;
                    bValue = b.Weight;
                }
                else if (myToggleStock == mySelectToggle)
                {
                    aValue = player1.GetPropertyAmount(a.ClassId);
                    bValue = player1.GetPropertyAmount(b.ClassId);
                }
                if (ascendingOrder)
                    return aValue.CompareTo(bValue);
                else
                    return -aValue.CompareTo(bValue);

            });
            return newEquipList;
        }

        private void OnClickInstructions()
        {
            var myInstructions = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            myInstructions.SetMyInstructions("Role2");
        }

        #region event

        /// <summary>
        /// Item changes alter contents but not the visible rows, so the refresh must be forced.
        /// </summary>
        private void OnMyEquipUpdated()
        {
            RefreshInfo(true);
        }

        #endregion

        #region info

        /// <summary>
        /// Does nothing while the panel is inactive in the hierarchy, so updates that arrive while
        /// it is hidden are picked up by the next SetMyEquip.
        /// </summary>
        private void RefreshInfo(bool force = false)
        {
            if (!gameObject.activeInHierarchy)
                return;
            RefreshDetail();
            RefreshEquipInfo(force);
            RefreshBaseInfo();
        }

        private void RefreshDetail()
        {
        }

        /// <summary>
        /// Needs Player to be set, because it reads myEquipList directly.
        /// </summary>
        private void RefreshEquipInfo(bool force = false)
        {
            if (!gameObject.activeInHierarchy)
                return;
            //列表
            List<Equip> equipList = Global.MainMeManager.Player.myEquipList;
            equipList = SortEquip(equipList);
            var count = equipList.Count;
            myEquipNum.text = string.Format("库存装备种类 {0}", count);
            // Rows needed, rounded up through integer division: 7 items give 6/5 + 1 = 2 rows; 0
            // items give -1/5 + 1 = 0 + 1 = 1 row, because C# truncates toward zero.
            var totalcount = (count - 1)/perColCount + 1;
            if(loopVerticalScrollRect == null)
            {
                return;
            }
            // Cells are only rebuilt when the row count changes, so the scroll position survives
            // ordinary refreshes.
            if (loopVerticalScrollRect.totalCount != totalcount)
            {
                loopVerticalScrollRect.totalCount = totalcount;
                loopVerticalScrollRect.RefillCells();
            }
            RefreshItem(force);

            // Each pass registers the next one. The chain stops only when the panel is inactive or
            // there is no scroll view, because those early returns skip this call.
            JobManager.Instance.AddJobEventHandler(0.1f, (JobManager.JobEventInfo ob) =>
            {
                RefreshEquipInfo();
            });
        }

        /// <summary>
        /// Reports whether the row indices shown by the scroll cells differ from the cached ones,
        /// and updates the cache when they do. A different cell count always counts as a change;
        /// otherwise the indices are compared position by position in child order.
        /// </summary>
        private bool IsItemChanged()
        {
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            int i = 0;
            bool newcome = false;

            int count = myItemIndexs.Count;
            int count1 = myScrollIndexCallback1s.Length;
            List<int> newItemIndexs = new List<int>();
            foreach(var scrollItem in myScrollIndexCallback1s)
            {
                int index = scrollItem.myIndex;
                newItemIndexs.Add(index);
                if(count > i && myItemIndexs[i] != newItemIndexs[i])
                {
                    newcome = true;
                }
                i++;
            }

            if (count != count1)
            {
                myItemIndexs = newItemIndexs;
                return true;
            }
            if (newcome)
            {
                myItemIndexs = newItemIndexs;
            }
            return newcome;
        }

        private void RefreshItem(bool force = false)
        {
            // A forced refresh skips the comparison, so myItemIndexs is not updated on this path.
            if(force)
            {
                ;
            }
            else if (!IsItemChanged())
            {
                return;
            }
            
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            //列表
            List<Equip> equipList = Global.MainMeManager.Player.myEquipList;
            equipList = SortEquip(equipList);
            var count = equipList.Count;
            foreach (var scrollItem in myScrollIndexCallback1s)
            {
                myEquipItems = scrollItem.GetComponentsInChildren<MyEquipItem>(true);
                for (int i = 0; i < perColCount; ++i)
                {
                    // Flat list index of the slot: row 2, slot 3 gives 2 * 5 + 3 = 13.
                    var index = scrollItem.myIndex * perColCount + i;
                    var myEquipItem1 = myEquipItems[i];
                    GameObjectD.MySetActive(myEquipItem1.gameObject, true);
                    if (index < count)
                    {
                        myEquipItem1.SetEquipMent(equipList[index]);
                    }
                    else
                    {
                        // Slots past the end of the list get null, which hides their content in
                        // MyEquipItem.
                        myEquipItem1.SetEquipMent(null);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the four resource labels from MainPlayer with the preformatted amount text.
        /// </summary>
        private void RefreshBaseInfo()
        {
            var myplayer = Global.MainMeManager.MainPlayer;
            myOilText.text = string.Format("{0}", myplayer.GetPropertyAmountDesc(Const.OIL_CLASS_ID));
            myBombText.text = string.Format("{0}", myplayer.GetPropertyAmountDesc(Const.BOMB_CLASS_ID));
            myIronText.text = string.Format("{0}", myplayer.GetPropertyAmountDesc(Const.IRON_CLASS_ID));
            myMoneyText.text = string.Format("{0}", myplayer.GetPropertyAmountDesc(Const.MONEY_CLASS_ID));
        }

        #endregion

        private void OnClickReturn()
        {
            Close();
            GuiManager.Instance.Open(MainGui.GuiName);
        }

        private void OnClickEquip()
        {
        }

        /// <summary>
        /// Opens the store and forces its object active before calling SetMyStore, then closes this
        /// panel, which also saves data.
        /// </summary>
        private void OnClickStore()
        {
            var my = GuiManager.Instance.Open(MyStore.GuiName);
            GameObjectD.MySetActive(my.gameObject, true);
            (my as MyStore).SetMyStore();
            Close();
        }

        private void SetTextContent(Text target, string content)
        {
            if(target != null)
            {
                target.text = content;
            }
        }

        private void MobileClick()
        {
            if (Input.touchCount != 1)
                return;
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                CloseWindow(Input.GetTouch(0).position);
            }
        }

        private void MousePick()
        {
            if (Input.GetMouseButtonDown(0))
            {
                CloseWindow(Input.mousePosition);
            }
        }

        /// <summary>
        /// Closes the panel only for a press whose screen point lies outside its RectTransform,
        /// tested against Camera.current.
        /// </summary>
        private void CloseWindow(Vector3 pos)
        {
            var rectTransform = GetComponent<RectTransform>();
            if (RectTransformUtility.RectangleContainsScreenPoint(rectTransform, pos, Camera.current))
            {
                return;
            }
            Close();
        }

        /// <summary>
        /// Saving happens after the base close, on every close path, including the return and store
        /// buttons.
        /// </summary>
        public override void Close()
        {
            base.Close();
            
            MyGameSaveD.Instance.SaveAllData();
        }
    }

}
