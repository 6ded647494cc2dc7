using UnityEngine;

namespace UnityEngine.UI
{

    /// <summary>
    /// Fills a cell for a given data index when the list places it.
    /// </summary>
    public abstract class LoopScrollDataSource
    {
        public abstract void ProvideData(Transform transform, int idx);
    }

    public class LoopScrollSendIndexSource : LoopScrollDataSource
    {
        private LoopScrollSendIndexSource()
        {
        }
        public static readonly LoopScrollSendIndexSource Instance = new LoopScrollSendIndexSource();
        public override void ProvideData(Transform transform, int idx)
        {
            // Components on the cell receive the raw index through a ScrollCellIndex message.
            transform.SendMessage("ScrollCellIndex", idx);
        }

    }

    /// <summary>
    /// 数组数据源
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class LoopScrollArraySource<T> : LoopScrollDataSource
    {
        T[] objectsToFill;
        public LoopScrollArraySource(T[] objectsToFill)
        {
            this.objectsToFill = objectsToFill;
        }
        public override void ProvideData(Transform transform, int idx)
        {
            // Sends the element at idx through a ScrollCellContent message, so idx must lie within
            // the array.
            transform.SendMessage("ScrollCellContent", objectsToFill[idx]);
        }
    }
}
