/*
 * Stores one equipment slot: the equip entity converted by SavePropertyEntity, plus the slot's
 * EquipNum and PosIndex. Read rebuilds the Equip through ReadPropertyEntity.
 */
using System.Dynamic;

namespace Common
{
    [System.Serializable]
    public class MySaveEquipInfo : SaveBasicData
    {
        public ClientLogic.Role role;
        public MySavePropertyData mySavePropertyData;
        public int EquipNum;
        public int PosIndex;

        public override void Save(MySerializable ob)
        {
            var EMS = ob as ClientLogic.EquipMent;
            mySavePropertyData = SavePropertyEntity(EMS.Equip);
            EquipNum = EMS.EquipNum;
            PosIndex = EMS.PosIndex;
        }

        public override void Read(MySerializable ob)
        {
            // Save never writes role, so Read passes whatever role this record already holds to
            // ReadPropertyEntity.
            var EMS = ob as ClientLogic.EquipMent;
            EMS.EquipNum = EquipNum;
            // The rebuilt entity is cast with 'as', so a saved entity that is not an Equip leaves
            // EMS.Equip null.
            EMS.Equip = ReadPropertyEntity(role, mySavePropertyData) as ClientLogic.Equip;
            EMS.PosIndex = PosIndex;
        }
    }
}
