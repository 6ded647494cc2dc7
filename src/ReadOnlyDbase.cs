/*
 * Dbase that refuses writes through Set while the shared static flag enableWrite is false;
 * SetIngoreReadOnly writes regardless.
 */
using System;
using System.Collections.Generic;
using Common;

public class ReadOnlyDbase : Dbase
{
    /// <summary>
    /// Static, so switching it affects every ReadOnlyDbase at once.
    /// </summary>
    static public bool enableWrite = false;

    public ReadOnlyDbase()
    {
        if (!enableWrite)
        {
            // The parameterless constructor is allowed only while writing is enabled.
            throw new Exception("new ReadOnlyDbase() without parameter is only used when the enableWrite flag is true");
        }
    }

    public ReadOnlyDbase(Dbase db)
    {
        this.ImportDbase(db);
    }

    public ReadOnlyDbase(Dictionary<string, object> hashset)
    {
        this.ImportDbase(new Dbase(hashset));
    }

    /// <summary>
    /// 设定属性值
    /// 未开启写入时抛出异常
    /// </summary>
    public override void Set(string key, object value)
    {
        if (enableWrite)
        {
            base.Set(key, value);
        }
        else
        {
            throw new Exception("Can not modify read only dbase.");
        }
    }

    public void SetIngoreReadOnly(string key, object value)
    {
        // Calls the base Set directly, skipping the enableWrite check in the override above.
        base.Set(key, value);
    }
}
