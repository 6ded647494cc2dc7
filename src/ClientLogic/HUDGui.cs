/*
 * Keeps one health-bar HUD per living unit of CellGrid, cloned from HUDTemplate under this object
 * and keyed by the unit's UID. Update adds missing HUDs when the HUD count differs from the unit
 * count or when CellGrid raises its UnitsChange flag. Positions are copied from the units after
 * each creation pass and whenever GameObjectD reports a moved combat field or unit object. A HUD
 * is destroyed when its unit is destroyed or retreats, and the whole object is hidden when the
 * game ends. Subscriptions made in Start are undone in OnDestroy.
 */
using ClientLogic;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// 战斗单位血条界面
    /// </summary>
    public class HUDGui : MonoBehaviour
    {
        // 格子
        public CellGrid CellGrid;

        // 血条
        public GameObject HUDTemplate;

        // hud哈希表
        private Dictionary<Guid, HudTemplate> hudDictionary = new Dictionary<Guid, HudTemplate>();

        // Use this for initialization
        void Start()
        {
            CellGrid.GameEnded += this.HandleOnGameEnd;
            // Removing before adding keeps this handler from being registered twice on the shared
            // event.
            GameObjectD.OnPositionUpdated -= this.OnPositionUpdated;
            GameObjectD.OnPositionUpdated += this.OnPositionUpdated;
        }

        private void OnDestroy()
        {
            // The event is reached through the type, so it would keep calling this component after
            // destruction unless removed.
            GameObjectD.OnPositionUpdated -= this.OnPositionUpdated;
            this.CellGrid.GameEnded -= this.HandleOnGameEnd;
        }

        private void OnPositionUpdated(GameObject gameObject)
        {
            if (this.CellGrid == null || this.CellGrid.Cells == null || this.CellGrid.Units == null)
            {
                return;
            }

            // Only objects whose names contain these substrings trigger a refresh.
            if (!gameObject.name.Contains("CombatField") && !gameObject.name.Contains("UnitPrefab"))
            {
                return;
            }
            this.RefreshHudPos();
        }

        /// <summary>
        /// Moves each existing HUD onto its unit's world position; units without a HUD are passed
        /// over.
        /// </summary>
        private void RefreshHudPos()
        {
            foreach (var unit in this.CellGrid.Units)
            {
                Guid UID = unit.UID;
                if (hudDictionary.ContainsKey(UID))
                {
                    // unit死亡后，其hud被销毁，但其存储仍存在
                    if (unit != null)
                    {
                        hudDictionary[UID].transform.MySetPosition(unit.transform.position);
                    }
                }
            }
        }

        // Update is called once per frame
        protected void Update()
        {
            if (this.CellGrid == null || this.CellGrid.Cells == null)
            {
                return;
            }

            // Counts differ whenever a unit lacks a HUD, for example one with Hp 0; CreateHud only
            // adds HUDs that are missing, so repeat calls add nothing for units already covered.
            if (this.CellGrid.Units != null && this.hudDictionary.Count != this.CellGrid.Units.Count)
            {
                this.CreateHud();
            }

            if (this.CellGrid.UnitsChange)
            {
                // The flag is cleared first so that each change is handled once.
                this.CellGrid.UnitsChange = false;
                this.CreateHud();
            }
        }

        private void CreateHud()
        {
            foreach (var unit in this.CellGrid.Units)
            {
                if (this.hudDictionary.ContainsKey(unit.UID))
                {
                    continue;
                }

                // Units with no health get no HUD.
                if (unit.Hp <= 0)
                {
                    continue;
                }

                GameObject newHud = GameObject.Instantiate(this.HUDTemplate) as GameObject;
                newHud.transform.SetParent(base.transform);
                // Reparenting keeps world transform values, so scale is reset to match the
                // template.
                newHud.transform.localScale = Vector3.one;
                newHud.MySetActive(true);

                HudTemplate template = newHud.GetComponent<HudTemplate>();
                template.Init(unit);
                hudDictionary[unit.UID] = template;
                // Subscribes only when a HUD is created, since units that already have one were
                // skipped above.
                unit.UnitDestroyed += this.HandleOnUnitDestory;
                unit.UnitRetreated += this.HandleOnUnitRetreated;
            }

            this.RefreshHudPos();
        }

        private void HandleOnUnitDestory(object sender, AttackEventArgs e)
        {
            // The destroyed unit is the event's Defender, not the sender.
            Guid uid = e.Defender.UID;
            if (hudDictionary.ContainsKey(uid))
            {
                // Immediate destruction removes the object in the same call as the map entry.
                GameObject.DestroyImmediate(hudDictionary[uid].gameObject);
                hudDictionary.Remove(uid);
            }
        }

        private void HandleOnUnitRetreated(object sender, EventArgs e)
        {
            // For retreats, the unit is taken from the sender.
            Unit unit = sender as Unit;
            Guid uid = unit.UID;
            if (hudDictionary.ContainsKey(uid))
            {
                GameObject.DestroyImmediate(hudDictionary[uid].gameObject);
                hudDictionary.Remove(uid);
            }
        }

        private int GetHudKey(Unit unit)
        {
            // Example: MapOrder 5 and CommanderNumber 2 give 5 + 2000 = 2005.
            return unit.MapOrder + unit.CommanderNumber * 1000;
        }

        private void HandleOnGameEnd(object sender, EventArgs e)
        {
            // Hides the HUD layer rather than destroying it.
            GameObject go = this.gameObject;
            if (go != null)
            {
                go.MySetActive(false);
            }
        }
    }
}
