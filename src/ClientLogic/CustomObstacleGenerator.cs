/*
 * Places each child of ObstaclesParent onto its nearest grid cell. Start runs SpawnObstacles,
 * which waits for CellGrid.Cells, then claims the nearest free cell for each obstacle and destroys
 * any obstacle whose cell is taken. SnapToGrid repeats the placement over the grid's child
 * transforms without claiming or destroying anything.
 */
using System.Collections;
using System.Linq;
using System;

using UnityEngine;

namespace ClientLogic
{
    public class CustomObstacleGenerator : MonoBehaviour
    {
        public Transform ObstaclesParent;
        public CellGrid CellGrid;

        public IEnumerator SpawnObstacles()
        {
            while(CellGrid.Cells == null)
            {
                yield return 0;
            }

            var cells = CellGrid.Cells;

            for (int i = 0; i < ObstaclesParent.childCount; i++)
            {
                var obstacle = ObstaclesParent.GetChild(i);
                // Sorts all cells by distance for every obstacle and takes the closest; an empty
                // cell list makes First throw.
                var spawnPosition =
                            cells.OrderBy(h => Math.Abs((h.transform.position -
                                                              obstacle.transform.position).magnitude))
                                            .First();

                if (!spawnPosition.IsTaken)
                {
                    spawnPosition.IsTaken = true;
                    // The obstacle sits at the cell position moved back along z by the cell's z
                    // size: a cell at (3, 2, 0) with z size 1 gives (3, 2, -1).
                    Vector3 newYPos =
                        new Vector3(0, 0, spawnPosition.GetCellDimensions().z);

                    GameObjectD.MySetPosition(obstacle, spawnPosition.transform.position - newYPos);
                }
                else
                {
                    // When two obstacles share a nearest cell, the earlier child keeps it and the
                    // later one is destroyed.
                    Destroy(obstacle.gameObject);
                }
            }
        }

        public void Start()
        {
            StartCoroutine(SpawnObstacles());
        }

        public void SnapToGrid()
        {
            var cells = CellGrid.transform.Cast<Transform>().ToList();
            foreach (Transform obstacle in ObstaclesParent)
            {
                var spawnPosition =
                            cells.OrderBy(h => Math.Abs((h.transform.position -
                                                              obstacle.transform.position).magnitude))
                                            .First();

                if (!spawnPosition.GetComponent<Cell>().IsTaken)
                {
                    Vector3 newYPos =
                               new Vector3(0, 0,
                                   spawnPosition.GetComponent<Cell>().GetCellDimensions().z);
                    GameObjectD.MySetPosition(obstacle, spawnPosition.transform.position - newYPos);
                }
            }
        }
    }
}
