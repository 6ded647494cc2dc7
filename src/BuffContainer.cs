/*
 * Holds a role's active buffs and raises BuffChange when the set changes. AddBuff replaces any
 * buff with the same id, TryRemoveBuff ticks every buff's duration and drops expired ones, and
 * Apply runs each buff against the owner.
 */
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

public class BuffContainer
{
    Role owner;

    public List<Buff> Container;

    public event System.Action BuffChange;

    public BuffContainer(Role owner)
    {
        this.owner = owner;
        Container = new List<Buff>();
    }

    public void AddBuff(int buffId)
    {
        // Id 0 adds nothing.
        if (buffId == 0)
        {
            return;
        }
                              
        Buff current = null;
        foreach(Buff b in Container)
        {
            if (b.BuffID == buffId)
            {
                current = b;
                break;
            }
        }

        // Removing the old copy first means reapplying a buff restarts its duration and moves it
        // to the end; when nothing matched, Remove(null) does nothing.
        Container.Remove(current);

        Buff buff = new Buff(buffId);

        Container.Add(buff);

        if (owner.CombatUnit != null && owner.CombatUnit.gameObject)
        {
            XUIMidMsg.QuickMsg(owner.CombatUnit.gameObject, buff.GetBuffName());
        }

        ClientLogic.SafeInvokeExt.SafeInvoke(BuffChange);
    }

    public void TryRemoveBuff()
    {
        bool hasChange = false;

        // Walks backwards so removing index i leaves the entries still to visit in place;
        // CanRemove is called on every buff, so all durations tick.
        for (int i = Container.Count - 1; i >= 0; i--)
        {
            if (Container[i].CanRemove())
            {
                if (owner.CombatUnit != null && owner.CombatUnit.gameObject)
                {
                    XUIMidMsg.QuickMsg(owner.CombatUnit.gameObject, "移除" + Container[i].GetBuffName());
                }
                Container.Remove(Container[i]);
               
                hasChange = true;
            }
        }

        if (hasChange)
        {
            ClientLogic.SafeInvokeExt.SafeInvoke(BuffChange);
        }

    }

    public void Apply()
    {
        foreach (Buff buff in Container)
        {
            buff.Apply(owner);
        }
    }

    public void Clear()
    {
        Container.Clear();
    }
}
