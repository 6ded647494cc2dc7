/*
 * Runs the fleet port screen: flagship roles fill MainPortInfoItem slots and escort roles fill
 * MainPortInfoGuard slots. myInstance points at the screen while it exists. OnEnable subscribes to
 * player and role events through SetRoleInfo, and OnDisable removes them and stops any pending
 * refresh, so handlers live only while the screen is shown. Each event restarts a delayed
 * coroutine that reassigns every slot. Close always saves the game; return goes to MainGui or
 * refreshes ChapterGui.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using ClientLogic;
using Common;

namespace ClientLogic
{
    public class MainPortInfo : BaseGui
    {
        public static readonly string GuiName = "MainPortInfo";
        /// <summary>
        /// Set in Awake and OnEnable, cleared in OnDestroy.
        /// </summary>
        public static MainPortInfo myInstance = null;
        public GameObject mySelectMain = null;

        private MainPortInfoItem[] MainPortInfoItems;
        private MainPortInfoGuard[] MainPortInfoGuards;
        private UnityEngine.Coroutine myRefreshCoroutine = null;
        /// <summary>
        /// Left at the enum default and passed to every flagship slot; escorts get
        /// RoleActiveType.Guard, which MainPortInfoGuard uses for IsInHome and ShipToHome.
        /// </summary>
        private Common.RoleActiveType roleActiveTypeA;
        private Common.RoleActiveType roleActiveTypeB = Common.RoleActiveType.Guard;
        void Awake()
        {
            myInstance = this;
            // Inactive children are included so that hidden slots can be shown again; Unity runs
            // Awake before the first OnEnable, so these arrays exist when SetRoleInfo runs.
            MainPortInfoItems = this.GetComponentsInChildren<MainPortInfoItem>(true);
            MainPortInfoGuards = this.GetComponentsInChildren<MainPortInfoGuard>(true);
        }

        void OnDestroy()
        {
            myInstance = null;
        }

        void OnEnable()
        {
            myInstance = this;
            SetRoleInfo();
        }

        void OnDisable()
        {
            // Mirrors the subscriptions in SetRoleInfo for the roles now in both lists; nothing is
            // removed when there is no player.
            Player me = Global.MainMeManager.Player;
            if (me != null)
            {
                me.OnRoleUpdated -= OnRoleInfoUpdated;
                me.OnItemUpdated -= OnRoleItemUpdated;
                List<Role> roleListA = me.myRoles;
                foreach (Role roleA in roleListA)
                {
                    roleA.OnHpUpdated -= OnRoleInfoHpUpdated;
                    roleA.OnEquipUpdated -= OnRoleInfoEquipUpdated;
                    roleA.OnAmmoUpdated -= OnRoleInfoAmmoUpdated;
                }
                List<Role> roleListB = me.myGuardRoles;
                foreach (Role roleB in roleListB)
                {
                    roleB.OnHpUpdated -= OnRoleInfoHpUpdated;
                    roleB.OnEquipUpdated -= OnRoleInfoEquipUpdated;
                    roleB.OnAmmoUpdated -= OnRoleInfoAmmoUpdated;
                }
            }
            // The pending refresh is stopped so that no slot update runs after the screen is
            // hidden.
            if (myRefreshCoroutine != null)
            {
                StopCoroutine(myRefreshCoroutine);
            }
        }

        /// <summary>
        /// Removing before adding keeps one subscription per event however often OnEnable calls
        /// this.
        /// </summary>
        public void SetRoleInfo()
        {
            Player me = Global.MainMeManager.Player;
            me.OnRoleUpdated -= OnRoleInfoUpdated;
            me.OnRoleUpdated += OnRoleInfoUpdated;
            me.OnItemUpdated -= OnRoleItemUpdated;
            me.OnItemUpdated += OnRoleItemUpdated;
            List<Role> roleListA = me.myRoles;
            foreach (Role roleA in roleListA)
            {
                roleA.OnHpUpdated -= OnRoleInfoHpUpdated;
                roleA.OnEquipUpdated -= OnRoleInfoEquipUpdated;
                roleA.OnAmmoUpdated -= OnRoleInfoAmmoUpdated;

                roleA.OnHpUpdated += OnRoleInfoHpUpdated;
                roleA.OnEquipUpdated += OnRoleInfoEquipUpdated;
                roleA.OnAmmoUpdated += OnRoleInfoAmmoUpdated;
            }
            List<Role> roleListB = me.myGuardRoles;
            foreach (Role roleB in roleListB)
            {
                roleB.OnHpUpdated -= OnRoleInfoHpUpdated;
                roleB.OnEquipUpdated -= OnRoleInfoEquipUpdated;
                roleB.OnAmmoUpdated -= OnRoleInfoAmmoUpdated;

                roleB.OnHpUpdated += OnRoleInfoHpUpdated;
                roleB.OnEquipUpdated += OnRoleInfoEquipUpdated;
                roleB.OnAmmoUpdated += OnRoleInfoAmmoUpdated;
            }
            RefreshRoleInfo(true);
        }

        void OnRoleInfoHpUpdated()
        {
            // Unity's overloaded == reports a destroyed component as null, so a late event does
            // nothing.
            if (this == null || this.gameObject == null)
            {
                LogUtils.Info(" OnRoleInfoHpUpdated本对象不存在 ");
                return;
            }
            RefreshRoleInfo(true);
        }

        void OnRoleInfoAmmoUpdated()
        {
            if (this == null || this.gameObject == null)
            {
                LogUtils.Info(" OnRoleInfoAmmoUpdated本对象不存在 ");
                return;
            }
            RefreshRoleInfo(true);
        }

        void OnRoleInfoEquipUpdated()
        {
            if (this == null || this.gameObject == null)
            {
                LogUtils.Info(" OnRoleInfoEquipUpdated本对象不存在 ");
                return;
            }
            RefreshRoleInfo(true);
        }

        private void OnClickInstructions()
        {
            MyInstructions go = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            // Opens the instructions screen with the key "Fleet1".
            go.SetMyInstructions("Fleet1");
        }

        void RefreshRoleInfo(bool force = false)
        {
            if (this.gameObject == null)
            {
                LogUtils.Info(" 本对象不存在 ");
                return;
            }
            // Unity cannot start coroutines on an inactive object, so refresh waits until the
            // screen is shown, when OnEnable requests it again.
            if (!this.gameObject.activeInHierarchy)
            {
                LogUtils.Info(" 本对象未激活 ");
                return;
            }
            // Stopping the previous coroutine merges updates that arrive within 0.1 s into one
            // refresh.
            if (myRefreshCoroutine != null)
            {
                StopCoroutine(myRefreshCoroutine);
            }
            myRefreshCoroutine = StartCoroutine(RefreshRoleInfoImp(force));
        }

        private IEnumerator RefreshRoleInfoImp(bool force = false)
        {
            yield return new WaitForSeconds(0.1f);
            if (this.gameObject == null)
            {
                LogUtils.Info(" 对象不存在 ");
                yield return 0;
            }

            if (!this.gameObject.activeInHierarchy)
            {
                yield return 0;
            }
            Player me = Global.MeManager1.Player;
            List<Role> roleListA = me.myRoles;
            List<Role> roleListB = me.myGuardRoles;

            int MainPortInfoItemsCount = MainPortInfoItems.Length;
            int MainPortInfoGuardCount = MainPortInfoGuards.Length;
            // Adds up the FuelCost of every shown role: flagships costing 3 and 5 plus an escort
            // costing 4 give 12.
            int cost = 0;
            for (int i = 0; i < MainPortInfoItemsCount; i++)
            {
                MainPortInfoItem MainPortInfoItem = MainPortInfoItems[i];

                // Slot i gets role i; slots beyond the list length are hidden. Each slot is
                // activated before SetRole so that its own refresh is not skipped.
                if (i < roleListA.Count)
                {
                    Role roleA = roleListA[i];
                    GameObjectD.MySetActive(MainPortInfoItem.gameObject, true);
                    MainPortInfoItem.SetRole(roleA, roleActiveTypeA);
                    cost += roleA.FuelCost; 
                }
                else
                {
                    GameObjectD.MySetActive(MainPortInfoItem.gameObject, false);
                }
            }
            for (int j = 0; j < MainPortInfoGuardCount; j++)
            {
                MainPortInfoGuard MainPortInfoGuard = MainPortInfoGuards[j];

                if (j < roleListB.Count)
                {
                    Role roleB = roleListB[j];
                    GameObjectD.MySetActive(MainPortInfoGuard.gameObject, true);
                    MainPortInfoGuard.SetRole(roleB, roleActiveTypeB);
                    cost += roleB.FuelCost;
                }
                else
                {
                    GameObjectD.MySetActive(MainPortInfoGuard.gameObject, false);
                }
            }
            RefreshNewSign();
        }

        private void RefreshNewSign()
        {
            Player me = Global.MainMeManager.MainPlayer;
        }

        void OnRoleInfoUpdated()
        {
            RefreshRoleInfo(true);
        }

        void OnRoleItemUpdated()
        {
            RefreshRoleInfo(true);
        }

        void OnClickReturn()
        {
            Close();

            GuiManager.Instance.Close(PlayAudioFleet.GuiName);

            // Close above has already saved. A false flag returns to MainGui; otherwise ChapterGui
            // stays and only its new-role flag is refreshed.
            if (!Global.MainMeManager.MainPlayer.IsChapterRole)
            {
                GuiManager.Instance.Open(MainGui.GuiName);
            }
            else
            {
                ChapterGui gui = GuiManager.Instance.GetGui(ChapterGui.GuiName) as ChapterGui;
                gui.RefreshNewRoleFlag();
            }
        }

        /// <summary>
        /// Every way out through Close, including return and role transfer, saves all game data
        /// after base.Close.
        /// </summary>
        public override void Close()
        {
            base.Close();
            MyGameSaveD.Instance.SaveAllData();
        }

        void OnClickReturnRoleInfo()
        {
        }

        void OnClickRoleTransfer()
        {
            // Closes, and so saves, before opening the transfer screen, which is activated before
            // SetRoleInTransfer fills it.
            Close();
            MyRoleTransfer go = GuiManager.Instance.Open(MyRoleTransfer.GuiName) as MyRoleTransfer;
            GameObjectD.MySetActive(go.gameObject, true);
            go.SetRoleInTransfer();
        }
    }
}
