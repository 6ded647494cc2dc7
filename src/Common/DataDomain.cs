/*
 * Tracks the dirty data objects of one domain, identified by DomainKey, and persists them in a
 * batch. Objects register themselves through AddDirtyObject when they first become dirty.
 * FlushDirtyObject then syncs each one, empties the list and records the flush time as the last
 * access time. Once Removed is set, flushing does nothing.
 */
using System.Collections.Generic;

namespace Common
{
    public abstract class DataDomain : Dbase, IDataDomain
    {
        /// <summary>
        /// Objects registered since the last flush, in registration order; they are synced in that
        /// order.
        /// </summary>
        private List<IDirtyObject> dirtyObjects;

        /// <summary>
        /// Set at construction and at every completed flush; GetLastAccessTime reports it.
        /// </summary>
        private long lastAccessTime;

        private bool removed = false;

        public DataDomain(string domainKey, Dbase db)
        {
            this.DomainKey = domainKey;
            this.lastAccessTime = TimeManager.Instance.GetTime();
            dirtyObjects = new List<IDirtyObject>();
        }

        public string DomainKey { get; set; }

        public bool Removed
        {
            get
            {
                return removed;
            }

            set
            {
                removed = value;
            }
        }

        //==================================

        public void AddDirtyObject(IDirtyObject ob)
        {
            dirtyObjects.Add(ob);
        }

        /// <summary>
        /// 刷新
        /// 执行该领域下的所有脏对象的sync将数据持久化
        /// </summary>
        public void FlushDirtyObject()
        {
            // A removed domain keeps its pending list untouched and no object is synced.
            if (removed)
            {
                return;
            }

            foreach (IDirtyObject d in dirtyObjects)
            {
                d.Sync();
            }
            // Clearing matters because each object's Sync resets its own dirty state, so on its
            // next change it registers here again instead of being synced twice.
            dirtyObjects.Clear();
            lastAccessTime = TimeManager.Instance.GetTime();
        }

        public long GetLastAccessTime()
        {
            return lastAccessTime;
        }

        /// <summary>
        /// 将数据导出到表中
        /// </summary>
        public abstract Dbase ExportToDbase();
        
        //=======================

        public virtual void Dispose()
        {
        }
    }
}
