/*
 * Save record for a role. Save and Read move the reflected base fields plus hit points, ammo, AI
 * type and one MySaveEquipInfo per equipment slot between the record and the role.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 角色存档。Id、Name、Level、Exp、routeId与Role的同名字段按反射存取；
    /// 生命、弹药、AI和装备槽手动存取
    /// </summary>
    [System.Serializable]
    public class MySaveCharacter : SaveBasicData
    {
        public int Id;
        public string Name;
        public int Level;
        public int Exp;
        public int routeId;
        public int Hp;
        public int RemainderAmmo;
        public AiStrategyType AiType;
        public List<MySaveEquipInfo> myEquipMentsInfo = new List<MySaveEquipInfo>();

        public override void Save(MySerializable ob)
        {
            base.Save(ob);
            // The cast yields null for anything but a Role and the next line then throws, so only
            // Role objects may be passed.
            var role = ob as ClientLogic.Role;
            Hp = role.Hp;
            RemainderAmmo = role.RemainderAmmo;
            AiType = role.AiType;
            // Clearing first keeps repeated saves into the same record from appending duplicate
            // entries.
            myEquipMentsInfo.Clear();
            foreach (var kv in role.myEquipMents)
            {
                myEquipMentsInfo.Add(SaveVariable<MySaveEquipInfo>(kv.Value));
            }
        }

        public override void Read(MySerializable ob)
        {
            base.Read(ob);
            var role = ob as ClientLogic.Role;
            // 新建角色带着模板的默认装备，换成存档中的装备
            role.myEquipMents.Clear();
            foreach (var info in myEquipMentsInfo)
            {
                var equipMent = ReadEquipMent(role, info);
                // Entries are keyed by PosIndex, so when two saved entries share a slot only the
                // later one remains.
                role.myEquipMents[equipMent.PosIndex] = equipMent;
            }
            role.Hp = Hp;
            role.RemainderAmmo = RemainderAmmo;
            role.AiType = AiType;
        }
    }
}
