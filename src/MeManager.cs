/*
 * Holds the local Player and its handle; MainPlayer returns the same Player, and both equip calls
 * pass straight to it.
 */
using Common;
using ClientLogic;

public class MeManager
{
    public Player Player;
    public int PlayerHandle;

    public Player MainPlayer
    {
        get { return Player; }
    }

    public void Init()
    {
    }

    public void Update()
    {
    }

    public void DoEquip(Role role, Equip equip, int index)
    {
        Player.DoEquip(role, equip, index);
    }

    public void UnEquip(Role role, int index)
    {
        Player.UnEquip(role, index);
    }
}
