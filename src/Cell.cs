/*
 * Abstract base for one clickable grid cell. It holds the cell's offset coordinate, occupancy,
 * movement cost and box counter, and raises CellClicked only when the guide allows that
 * coordinate. Geometry and highlighting are left to subclasses. The static FindCell and the
 * instance FindNearestCell look a cell up by coordinate; when that cell is taken, they widen a
 * distance ring around it until a free cell turns up.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Common;

public abstract class Cell : MonoBehaviour, IGraphNode
{
    [HideInInspector]
    [SerializeField]
    private Vector2 _offsetCoord;
    //当前所在战场的宝箱数
    private int boxNum = 0;
    /// <summary>
    /// One shared empty args instance is reused for every click event raised by any cell.
    /// </summary>
    private static EventArgs eventArgs = new EventArgs();

    public Vector2 OffsetCoord
    {
        get { return _offsetCoord; }
        set { _offsetCoord = value; }
    }

    public bool IsTaken;
    public int MovementCost;
    public int MovementMaxCost = 10000; //设置最大移动距离为10000,用于记录不可达的格子

    /// 做宝箱显示
    public void AddBox()
    {
        // The counter grows by one per call and the subclass redraws it; CostBox clears it back to
        // zero and redraws.
        boxNum++;
        MarkBoxNum(boxNum);
    }

    public int GetBoxNum()
    {
        return boxNum;
    }

    public void CostBox()
    {
        boxNum = 0;
        MarkBoxNum(boxNum);
    }
    public abstract int GetDistance(Cell other);
    public abstract List<Cell> GetNeighbours(List<Cell> cells);
    public abstract Vector3 GetCellDimensions();
    public abstract void MarkAsReachable();
    public abstract void MarkAsPath();
    public abstract void MarkAsHighlighted();
    public abstract void MarkAsSkillCast();
    public abstract void UnMark();
    public abstract void MarkAsAreaSupport(bool visible);
    public abstract void MarkAsAttackable(int attackType = 0);
    public abstract void MarkBoxNum(int boxNum);
    public abstract bool IsInLineRange(Cell cell, int range);

    #region 高亮处理

    // Cell being clicked on event.
    public event EventHandler CellClicked;
    // Cell being dehighlighted event.
    public event EventHandler CellDehighlighted;

    private void OnMouseDown()
    {
        // The click event is raised only from inside this callback, so the guide decides whether
        // this coordinate may be clicked at all.
        Guide.CanClickCoord(OffsetCoord, () =>
        {
            CellClicked?.Invoke(this, eventArgs);
        });

    }

    #endregion

    protected Cell() { }

    #region IGraphNode
    public ClientLogic.CellGrid parentContainer { get; set; }
    public int GetDistance(IGraphNode other)
    {
        // A node that is not a Cell arrives as null in the abstract overload.
        return GetDistance(other as Cell);
    }
    #endregion
    public static Cell FindCell(List<Cell> allCells, int x, int y)
    {
        Cell target = null;
        // The loop does not stop at a match, so if two cells share the coordinate the last one in
        // the list is chosen.
        foreach (var item in allCells)
        {
            if (item.OffsetCoord == new Vector2(x, y))
            {
                target = item;
            }
        }
        if (target == null)
        {
            LogUtils.Error("没有找到坐标为{0}的格子", new Vector2(x, y));
            return null;
        }
        //如果格子已经被占用了就算做 为他分配一个最近的格子
        if (target.IsTaken)
        {
            // Rings grow from radius 1, and the first untaken cell in list order within radius i
            // is returned, which need not be the closest one in that ring. Example: if the target
            // is taken and radius 1 holds only taken cells, radius 2 returns the first free cell
            // at distance 2 or less.
            for(int i = 1; i < allCells.Count; i++)
            {
                //以原来的位置的格子的领域为中心进行递进扩大搜索
                List<Cell> cells = allCells.FindAll(c => (target.GetDistance(c) <= i));
                //搜索找到未被占用的格子作为结果
                foreach (var cell in cells)
                {
                    if (!cell.IsTaken)
                    {
                        return cell;
                    }
                }
            }
            LogUtils.Error("没有找到合适的格子");
            return null;
        }
        return target;
    }

    public Cell FindNearestCell(List<Cell> allCells, int x, int y)
    {
        Cell target = null;
        foreach (var item in allCells)
        {
            if (item.OffsetCoord == new Vector2(x, y))
            {
                target = item;
            }
        }
        if (target == null)
        {
            LogUtils.Error("没有找到坐标为{0}的格子", new Vector2(x, y));
            return null;
        }
        //如果格子已经被占用了就算做 为他分配一个最近的格子
        if (target.IsTaken)
        {
            Cell nearestCell = null;
            //以原来的位置的格子的领域为中心进行递进扩大搜索
            for (int i = 1; i < allCells.Count; i++)
            {
                List<Cell> cells = allCells.FindAll(c => (target.GetDistance(c) <= i));
                //距离 用于比较搜索最近的到该格子最近的格子
                int distance = int.MaxValue;
                //搜索找到未被占用的格子作为结果
                foreach (var cell in cells)
                {
                    if (!cell.IsTaken)
                    {
                        // Distance is measured from this cell rather than from the target, so
                        // among free cells inside the ring the one nearest the caller wins.
                        int newDistance = GetDistance(cell);
                        if (newDistance < distance)
                        {
                            distance = newDistance;
                            nearestCell = cell;
                        }
                    }
                }
                // Once a ring yields a free cell the search ends; otherwise the radius grows by
                // one.
                if(nearestCell != null)
                    return nearestCell;
            }

            LogUtils.Error("没有找到合适的格子");
            return null;
        }
        return target;
    }
}
