/*
 * Base for objects that collect changes and later persist them through sync routines held in one
 * registry shared by every subclass and instance.
 */
using System.Collections.Generic;
using Common;

public abstract class IDirtyObject
{
    public delegate void SyncRoutine(IDirtyObject d, Dbase db, Dbase dirtyFields);

    /// <summary>
    /// Null while the object is clean; DataObject creates it on the first change and clears it
    /// after each Sync.
    /// </summary>
    protected Dbase dirtyFields;

    protected static Dictionary<string, SyncRoutine> syncRoutineDic = new Dictionary<string, SyncRoutine>();

    /// <summary>
    /// 变成脏对象的时候会调用这个接口
    /// 在这里加入对象到DataDomain二子对象得到管理
    /// </summary>
    internal abstract void SetToDirty();

    /// <summary>
    /// 将脏对象进行保存
    /// </summary>
    public abstract void Sync();

    public static void RegisterSyncRoutine(string id, SyncRoutine syncRoutine)
    {
        // Dictionary.Add throws when the id is already registered, so a routine must be
        // unregistered before its id is reused.
        syncRoutineDic.Add(id, syncRoutine);
    }

    public static void UnregisterSyncRoutine(string id)
    {
        // Unregistering an unknown id does nothing.
        syncRoutineDic.Remove(id);
    }
}
