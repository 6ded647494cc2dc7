/*
 * Serializable data row for one bonus entry, with its pack id, type, weight and Min and Max
 * bounds.
 */
using LitJson;

namespace Common
{
    [System.Serializable]
    public class BonusTemplate
    {

        public int Id;
        public string PackId;
        public BonusType Type;
        public int Bonusid;
        public int Weight;
        public int Min;
        public int Max;
    }
}
