/*
 * Models one timed status effect. The constructor loads its template and property templates by id,
 * and Apply changes a role's health once per call. CanRemove counts the duration down as it
 * reports expiry, so each call is one tick.
 */
using System.Collections.Generic;
using Common;

using UnityEngine;
using System;


public class Buff
{
    public int BuffID;

    BuffTemplate template;

    public List<PropTemplate> PropTemplates;

    private int duration;

    public Buff(int buffId)
    {
        BuffID = buffId;
        template =BuffD.Instance.GetBuffertyTemplate(buffId);

        if (template == null)
        {
            LogUtils.Error("错误的buffid = " + buffId);
            PropTemplates = new List<PropTemplate>();
            return;
        }
        duration = template.Duration;

        PropTemplates = new List<PropTemplate>();


        if (template.PropList != null && template.PropList.Count > 0)
        {
            foreach (int propId in template.PropList)
            {
                PropTemplate prop = PropD.Instance.GetPropertyTemplate(propId);
                PropTemplates.Add(prop);
            }
        }

    }

    public string GetIconName()
    {
        return "Icon" + template?.Icon;
    }

    public string GetBuffName()
    {
        return template?.Name;
    }




    public void Apply(ClientLogic.Role role)
    {
        
        foreach (PropTemplate prop in PropTemplates)
        {
          
            if (prop.Key == Common.PropKey.ReduceHp)
            {

                // The multiplier is the role's own ReduceHp value from its PropHandler, scaled by
                // MaxHp and truncated toward zero: MaxHp 200 with -0.05 gives -10.
                float num = (role.MaxHp * role.PropHandler.GetPropMulNum(PropKey.ReduceHp));

                int value =(int)(num);
                 
                role.Hp += value;

                // Health changes even with no combat object; only the refresh, the death trigger
                // and the floating text need one.
                if (role.CombatUnit != null && role.CombatUnit.gameObject)
                {
                    role.CombatUnit.RefreshHp();

                    if (role.Hp <= 0)
                    {
                        role.CombatUnit.TriggerDestory(null, value);
                    }
                  
                    XUIMidMsg.QuickMsg(role.CombatUnit.gameObject, GetBuffName() + value);
                }
            }
        }
    }

    /// <summary>
    /// 检查是否可以删除
    /// </summary>
    /// <returns></returns>
    public bool CanRemove()
    {
        // Duration 2 answers false, false, true, because each positive call decrements first; a
        // negative duration never counts down and is removed with chance RemoveRate per call.
        if (duration == 0)
        {
            return true;
        }
        else if (duration < 0)
        {
            return UnityEngine.Random.value < template.RemoveRate;
        }
        else
        {
            duration--;
            return false;
        }
    }

}
