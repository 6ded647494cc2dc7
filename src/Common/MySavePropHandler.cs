/*
 * Save record with parallel int lists for property keys and values. Its Save and Read run only the
 * base logic and leave both lists unchanged.
 */
using System.Collections.Generic;

namespace Common
{
    [System.Serializable]
    public class MySavePropHandler : SaveBasicData
    {
        public List<int> myPropKeys = new List<int>();

        public List<int> myPropValues = new List<int>();

        public override void Save(MySerializable ob)
        {
            base.Save(ob);
        }

        public override void Read(MySerializable ob)
        {
            base.Read(ob);
        }
    }
}
