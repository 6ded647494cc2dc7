/*
 * Copies a CombatFlag's chapter number and flag list into this record on Save, and back on Read.
 * The Flags list is assigned by reference both ways, so the record and the live flag share one
 * list object.
 */
using System.Collections.Generic;

namespace Common
{
    [System.Serializable]
    public class MySaveCombatFlag : SaveBasicData
    {
        public int Chapter;
        public List<int> Flags;

        public override void Save(MySerializable ob)
        {
            base.Save(ob);

            var var = ob as ClientLogic.CombatFlag;

            Chapter = var.Chapter;
            Flags = var.Flags;
        }

        public override void Read(MySerializable ob)
        {
            base.Read(ob);
            var var = ob as ClientLogic.CombatFlag;
            var.Chapter = Chapter;
            var.Flags = Flags;
        }
    }
}
