/*
 * Keeps the child entities of one data domain in a Dbase keyed by index and creates them by
 * reflection from a child type given at construction. Imported data creates children without
 * marking them dirty, while New, NewEmptyEntity and QueryOrNew mark the new child dirty so the
 * domain will persist it. Remove and Clear take entities out of the table and flag each one as
 * removed, which also marks it dirty. GetReadOnlyDbase and GetRefreshDb build snapshots of every
 * child keyed by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Common;

public class Container
{
    /// <summary>
    /// 数据领域就是用来管理数据变动的一个管理器，
    /// 用来管理各种数据容器的变动
    /// </summary>
    private IDataDomain domain;

    /// <summary>
    /// Maps each index to its Entity; CreateChildEntity is the only place that adds to it.
    /// </summary>
    protected Dbase entities;

    /// <summary>
    /// Must be an Entity type with a constructor taking (Container, string, Dbase), as
    /// CreateChildEntity passes exactly those arguments.
    /// </summary>
    protected Type childObjectType;

    /// <summary>
    /// 初始化容器
    /// </summary>
    public Container(IDataDomain domain, Type childObjectType, Dbase db = null)
    {
        this.domain = domain;
        this.childObjectType = childObjectType;
        entities = new Dbase();
        if (db != null)
        {
            // Children loaded here are created without being marked dirty.
            ImportDbase(db);
        }
    }

    public IDataDomain Domain { get { return domain; } }

    /// <summary>
    /// 获得其下所有实体对象
    /// </summary>
    public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
    {
        return ((IEnumerable<KeyValuePair<string, object>>)entities).GetEnumerator();
    }


    /// <summary>
    /// 获得index列表
    /// </summary>
    public virtual ICollection<string> Keys { get { return entities.Keys; } }

    /// <summary>
    /// 获得子对象列表
    /// </summary>
    public virtual ICollection<object> Values { get { return entities.Values; } }


    public virtual int Count { get { return entities.Count; } }

    /// <summary>
    /// 删除子对象
    /// </summary>
    public void Remove(string index)
    {
        Entity en = entities.Get(index) as Entity;
        if (en == null)
        {
            // An unknown index only logs a warning, naming the index and the domain key; nothing
            // is removed.
            LogUtils.Warn(string.Format("Not found entity {0} in container of owner {1}.",
                index, domain.DomainKey));
            return;
        }
        entities.Remove(index);
        // Flagging the entity as removed marks it dirty, so its removal is persisted at the next
        // flush of the domain.
        en.MarkSelfRemoved();
    }


    /// <summary>
    /// 清空数据容器
    /// </summary>
    public void Clear()
    {
        // Every child is flagged removed before the table is emptied; an entity already flagged
        // removed throws in MarkSelfRemoved.
        foreach (var en in entities.Values)
        {
            (en as Entity).MarkSelfRemoved();
        }
        entities.Clear();
    }

    //=================================

    /// <summary>
    /// 导入dbase数据表
    /// </summary>
    public void ImportDbase(Dbase db)
    {
        foreach (var item in db)
        {
            // Values that are not Dbase tables are passed on as null, so that child starts with an
            // empty table.
            CreateChildEntity(item.Key, item.Value as Dbase);
        }
    }

    //=========================================

    /// <summary>
    /// 创建一个新的子对象
    /// </summary>
    public Entity New(string index, Dbase entityDB)
    {
        Entity ce = CreateChildEntity(index, entityDB);
        // Marking dirty registers the new child with the domain so it is persisted at the next
        // flush.
        ce.SetToDirty();
        return ce;
    }

    /// <summary>
    /// 创建一个新的子对象，但不产生sql更新
    /// </summary>
    public Entity NewWithoutDirty(string index, Dbase entityDB)
    {
        Entity ce = CreateChildEntity(index, entityDB);
        return ce;
    }

    /// <summary>
    /// 创建一个新的空的子对象
    /// </summary>
    public Entity NewEmptyEntity(string index)
    {
        // A null table makes the child start with an empty Dbase.
        Entity ce = CreateChildEntity(index, null);
        ce.SetToDirty();
        return ce;
    }

    //=================================

    /// <summary>
    /// 获得ro数据表
    /// </summary>
    public ReadOnlyDbase GetReadOnlyDbase()
    {
        Dbase ob = new Dbase(entities.Count);

        foreach (Entity ce in entities.Values)
        {
            // Each child's snapshot is stored under its own index, e.g. children "a" and "b" give
            // a table with keys "a" and "b".
            ob.Add(ce.Index, ce.GetReadOnlyDbase());
        }

        return new ReadOnlyDbase(ob);
    }

    /// <summary>
    /// 获得refrest数据表
    /// </summary>
    public Dbase GetRefreshDb()
    {
        Dbase newRefreshDbase = Dbase.Duplicate(GetReadOnlyDbase());

        return newRefreshDbase;
    }

    //================================

    /// <summary>
    /// 创建子对象
    /// </summary>
    protected virtual Entity CreateChildEntity(string index, Dbase entityDB = null)
    {
        // Index already present: the new entity replaces the old one in the table without flagging
        // the old one as removed.
        Entity ce = (Entity)Activator.CreateInstance(childObjectType, new object[] { this, index, entityDB });
        entities.Set(index, ce);
        return ce;
    }

    //=========================================

    /// <summary>
    /// 查询是否拥有某个子对象
    /// </summary>
    public Entity Query(string index)
    {
        return entities.Get(index) as Entity;
    }

    /// <summary>
    /// 查询到对象就立刻返回
    /// 否则立刻创建一个新对象然后返回
    /// </summary>
    public Entity QueryOrNew(string index)
    {
        Entity rc = Query(index);
        if (rc == null)
        {
            // A missing index yields a new empty entity that is already marked dirty.
            rc = NewEmptyEntity(index);
        }

        return rc;
    }

    #region Clear resource func
    public virtual void Dispose()
    {
    }
    #endregion
}
