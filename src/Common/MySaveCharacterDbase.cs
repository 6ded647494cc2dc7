/*
 * Converts a CharacterDbase's key/value table into two parallel int lists and back. Save appends
 * each entry's key, cast to int, and its value at the same index. Read adds each key back, cast to
 * PropKey, and pairs it with the value that sits at the same position.
 */
using System;
using System.Collections.Generic;
using Common.MyLinq;

namespace Common
{
    [System.Serializable]
    public class MySaveCharacterDbase : SaveBasicData
    {
        public List<int> Keys = new List<int>();
        public List<int> Values = new List<int>();

        public override void Save(MySerializable ob)
        {
            base.Save(ob);

            var var = ob as CharacterDbase;
            foreach (var v in var.MyDbase)
            {
                Keys.Add((int) v.Key);
                Values.Add(v.Value);
            }
        }

        public override void Read(MySerializable ob)
        {
            base.Read(ob);
            CharacterDbase CD = ob as CharacterDbase;
			
			// Values[i] is read with the index of the current key, so Values must have at least as
			// many entries as Keys.
			LinqListD.MyLinqForEach(Keys, (p,i) =>
			{
				CD.MyDbase.Add((PropKey)p,Values[i]);
			});
        }
    }
}
