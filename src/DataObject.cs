/*
 * Keeps one object's attributes in a persistent Dbase and a separate temporary Dbase that is never
 * synced. Every change through Set, Remove or MarkSelfRemoved marks the object dirty and records
 * the changed field in dirtyFields. The first time this happens, the object registers itself with
 * its domain. When the domain flushes, Sync hands the full table and the dirty fields to every
 * registered sync routine, then clears dirtyFields so the next change registers again. Reads go
 * through Get, which falls back to GetDefaultDb for missing keys and converts value types to the
 * requested type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Common;

/// <summary>
///  没有index，意味着数据的更改是整个领域的，适用于玩家阵法数据，设施数据领域等。
///  没有id，意味着要自己管理数据的更改。
/// 业务逻辑的数据传输对象，DataObjeccontainer的Entity必须使用这个类
/// </summary>
public class DataObject : IDirtyObject
{
    /// <summary>
    /// A null index marks an object whose changes belong to the whole domain instead of to one
    /// keyed child.
    /// </summary>
    public const string NoIndex = null;

    /// <summary>
    /// 真实持久化的数据表
    /// </summary>
    private Dbase db;

    /// <summary>
    /// 临时数据，不做数据持久化的数据
    /// </summary>
    private Dbase dbTemp;

    protected IDataDomain domain;

    private bool removed;

    protected string index;

    /// <summary>
    /// 构造一个对象，如果传递了参数，将数据导入到对象中
    /// </summary>
    public DataObject(IDataDomain domain, string index = NoIndex, Dbase db = null)
    {
        this.domain = domain;
        this.index = index;
        // Starts clean: dirtyFields stays null until the first change, which is what makes the
        // first SetToDirty register with the domain.
        dirtyFields = null;
        dbTemp = new Dbase();
        if (db != null)
        {
            // The given table is kept as the object's live table rather than being copied.
            this.db = db;
        }
        else
        {
            this.db = new Dbase();
        }
    }

    public IDataDomain Domain { get { return domain; } }

    public string Index { get { return index; } }

    public bool Removed { get { return removed; } }

    //=======================================================

    public void ImportDbase(Dbase newDb)
    {
        // The keys are copied first because Remove changes db while it is being iterated; every
        // removal is recorded as null in dirtyFields, so keys missing from newDb end up persisted
        // as deleted.
        foreach (var key in db.Keys.ToArray())
        {
            this.Remove(key);
        }

        foreach (KeyValuePair<string, object> item in newDb)
        {
            this.Set(item.Key, item.Value);
        }
    }

    // 获取额外的属性数据库，通常用于存储新增属性的默认值，避免重复添加
    protected virtual Dbase GetDefaultDb()
    {
        return null;
    }

    private bool TryGetDefaultValue(string key, out object value)
    {
        Dbase extendedProp = GetDefaultDb();
        if (extendedProp != null && extendedProp.TryGetValue(key, out value))
        {
            return true;
        }
        value = null;
        return false;
    }

    public T Get<T>(string attribName)
    {
        // A missing key falls back to the subclass's default table and then to default(T); e.g. an
        // unset int attribute with no default gives 0.
        if (!db.ContainsKey(attribName))
        {
            object value;
            if (TryGetDefaultValue(attribName, out value))
            {
                return (T)value;
            }
            return default(T);
        }

        object obj = db.Get(attribName);
        // When a stored value is not already T but TypeD.IsValueObject accepts it, it is
        // converted; e.g. a stored long 5 read as int gives 5.
        if (!(obj is T) && TypeD.IsValueObject(obj))
        {
            return (T)Convert.ChangeType(obj, typeof(T));
        }

        return (T)obj;
    }

    /// <summary>
    /// 不对引用对象拷贝取值
    /// 该方法不推荐外部调用，除非理解原理，否则可能会产生亲密关系的错误
    /// </summary>
    protected T GetRaw<T>(string attribName)
    {
        return (T)db.GetRaw(attribName);
    }

    protected Dbase GetRawOrNewDbase(string attribName)
    {
        Dbase value = db.GetRaw(attribName) as Dbase;
        if (value == null)
        {
            value = new Dbase();
            // The new table goes through Set, so creating it marks the object dirty.
            Set(attribName, value);
        }

        return value;
    }

    public T GetEnum<T>(string attribName)
    {
        // A value stored as T is returned as is, a string is parsed by name (e.g. "Idle" becomes
        // T.Idle), and anything else, including a missing key, gives default(T).
        object value = Get<object>(attribName);
        if (value is T)
        {
            return (T)value;
        }
        if (value is string)
        {
            return (T)Enum.Parse(typeof(T), value.ToString());
        }
        return default(T);
    }

    public List<T> GetList<T>(string key)
    {
        object value = Get<object>(key);
        List<T> outValue = ObjToList<T>(value);
        // When conversion produced a new list, it is written back without marking the object
        // dirty, so later calls get the List<T> directly with no change persisted.
        if (outValue != value) SetWithoutDirty(key, outValue);

        return outValue;
    }

    public static List<T> ObjToList<T>(object value)
    {
        if (value == null)
        {
            return null;
        }

        if (value is List<T>)
        {
            return (List<T>)value;
        }

        // A string is passed to JsonUtils.FromJson<T>; the result is used below only if it is an
        // IList.
        if (value is string)
        {
            value = JsonUtils.FromJson<T>(value as string);
        }

        System.Collections.IList o = value as System.Collections.IList;
        if (o == null)
        {
            return null;
        }

        List<T> outList = new List<T>(o.Count);
        Type targetT = typeof(T);
        foreach (object i in o)
        {
            if (i is T)
            {
                outList.Add((T)i);
            }
            else if (TypeD.IsEnumType(typeof(T)) && i is string)
            {
                var outputEnumObject = (T)Enum.Parse(typeof(T), (string)i);
                outList.Add(outputEnumObject);
            }
            else
            {
                outList.Add((T)Convert.ChangeType(i, targetT));
            }
        }

        return outList;
    }

    /// <summary>
    /// 当属性值变更后出发的响应
    /// </summary>
    protected virtual void HandlerValueChangedEvent(string key)
    {
    }

    public void Set<T>(string name, T v)
    {
        // Setting a value type equal to the stored one returns early, so nothing is marked dirty
        // and no change event fires; e.g. Set("level", 3) when level is already 3.
        if (TypeD.IsValueObject(v) && db.ContainsKey(name) && db.Get(name).Equals(v)) { return; }

        SetToDirty();
        // The new value is recorded as a changed field before the live table is updated, so the
        // next Sync sees it.
        dirtyFields[name] = v;

        db.Set(name, v);
        HandlerValueChangedEvent(name);
    }


    protected void SetWithoutDirty<T>(string attribName, T v)
    {
        db.Set(attribName, v);
    }

    public T GetTemp<T>(string name)
    {
        // A missing key with a primitive T gives default(T) instead of casting the missing value.
        if (!dbTemp.ContainsKey(name) && TypeD.IsPrimitive(typeof(T)))
        {
            return default(T);
        }
        return (T)dbTemp.Get(name);
    }

    public void SetTemp<T>(string name, T v)
    {
        dbTemp.Set(name, v);
    }

    /// <summary>
    /// 获得临时表，和Get不同，它只做浅拷贝
    /// </summary>
    public ReadOnlyDbase GetReadOnlyDbase()
    {
        ReadOnlyDbase rc = new ReadOnlyDbase(db);
        return rc;
    }

    public virtual Dbase GetRefreshDb(string[] profileKeys = null)
    {
        Dbase newRefreshDbase = new Dbase();
        // Without keys the whole table is duplicated; with keys only those are copied, read
        // through Get so default values and conversions apply.
        if (profileKeys == null)
        {
            newRefreshDbase = Dbase.Duplicate(GetReadOnlyDbase());
        }
        else
        {
            Dbase dbase = new Dbase();
            for (int i = 0; i < profileKeys.Length; ++i)
            {
                dbase[profileKeys[i]] = Get<object>(profileKeys[i]);
            }

            newRefreshDbase = Dbase.Duplicate(dbase);
        }

        return newRefreshDbase;
    }

    public virtual Dbase GetRefreshDbFromDitry()
    {
        // Null means nothing has changed since the last Sync.
        if (dirtyFields == null)
        {
            return null;
        }

        Dbase newRefreshDbase = Dbase.Duplicate(dirtyFields);
        return newRefreshDbase;
    }

    // 获取无拷贝实际数据，用于确实优化场景可能产生的bug
    public Dbase GetDbase()
    {
        return db;
    }

    public void Remove(string attribName)
    {
        SetToDirty();
        // A removed attribute is recorded as null among the changed fields so sync routines can
        // tell it was deleted.
        dirtyFields[attribName] = null;
        db.Remove(attribName);
    }

    public void MarkSelfRemoved()
    {
        // Removing twice throws, naming the index and the domain key.
        if (removed)
        {
            throw new Exception(string.Format("Entity {0} of player {1} was removed.", Index, domain.DomainKey));
        }
        removed = true;
        SetToDirty();
    }

    internal override void SetToDirty()
    {
        // Only the clean-to-dirty transition allocates the changed-field table and registers with
        // the domain; later calls before a Sync do neither.
        if (dirtyFields == null)
        {
            dirtyFields = new Dbase();
            // 只有第一次创建时才需要交给管理
            if (Domain != null)
            {
                Domain.AddDirtyObject(this);
            }
        }
    }

    public void SetToDirty(string name)
    {
        SetToDirty();
        // Marks a field changed by its current value, for callers that modified an attribute's
        // contents in place rather than through Set.
        dirtyFields[name] = db.Get(name);
    }


    public override void Sync()
    {
        // Every registered routine receives the same live table and changed-field table; the order
        // follows the shared dictionary.
        foreach (var syncRoutine in syncRoutineDic.Values)
        {
            syncRoutine(this, db, dirtyFields);
        }
        dirtyFields = null;
    }
    public override string ToString()
    {
        if (dirtyFields != null)
        {
            // A leading "*" shows the object has unsynced changes.
            return string.Format("*{0}", db.ToString());
        }
        return db.ToString();
    }
}
