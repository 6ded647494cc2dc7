/*
 * Save record for one property entity. Save copies the entity's Amount after the base data, and
 * Read restores it. Neither method writes ClassId, and Amount starts at 1.
 */
namespace Common
{
    [System.Serializable]
    public class MySavePropertyData : SaveBasicData
    {
        public int ClassId;
        public int Amount = 1;

        public override void Read(MySerializable ob)
        {
            base.Read(ob);
            var var = ob as PropertyEntity;
            
            var.Amount = Amount;
        }

        public override void Save(MySerializable ob)
        {
            base.Save(ob);
            var var = ob as PropertyEntity;
            Amount = var.Amount;
        }
    }
}
