/*
 * Converts between live game objects and their save records. The core Save and Read methods copy
 * values by reflection between public fields that share a name on the record and on the object.
 * Typed Read helpers first build an empty game object from the record's identifying values and
 * then pass it to MyGameSaveD.Instance.Read to fill in. The X2 helpers flatten dictionaries and
 * lists into parallel lists of Single_V wrappers, and rebuild them afterwards.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using Common;

namespace Common
{
    [System.Serializable]
    /// <summary>
    /// 可序列化相关操作的基类
    /// </summary>
    public abstract class SaveBasicData
    {

        protected SaveBasicData()
        {
        }

        public T SaveVariable<T>(MySerializable ob) where T : SaveBasicData
        {
            return MyGameSaveD.Instance.Save<T>(ob);
        }

        /// <summary>
        /// Keys and Values come out as parallel lists in the dictionary's enumeration order,
        /// matched by index. For example, {3:"a", 5:"b"} gives Keys [3,5] and Values [wrap("a"),
        /// wrap("b")]. Both ref lists are replaced, not appended to.
        /// </summary>
        public void SaveX2Dic<T0, T1, T2>(Dictionary<T0, T1> Source, ref List<T0> Keys, ref List<T2> Values) where T2 : Single_V<T1>, new()
        {
            Keys = new List<T0>();
            Values = new List<T2>();
            foreach (var item in Source)
            {
                Keys.Add(item.Key);
                var newItem = new T2();
                newItem.SetValue(item.Value);
                Values.Add(newItem);
            }
        }

        /// <summary>
        /// Wraps each element of Target in a new T0 through SetValue and keeps the order. Whatever
        /// list Source held before is discarded.
        /// </summary>
        public void SaveX2List<T0, T1>(List<T1> Target, ref List<T0> Source) where T0 : Single_V<T1>, new()
        {
            Source = new List<T0>();
            foreach (var item in Target)
            {
                var newItem = new T0();
                newItem.SetValue(item);
                Source.Add(newItem);
            }
        }
        public MySavePropertyData SavePropertyEntity(PropertyEntity Item)
        {
            return SaveVariable<MySavePropertyData>(Item);
        }

        /// <summary>
        /// Rebuilds the dictionary by pairing Keys[i] with Values[i].GetValue(). Values must have
        /// at least Keys.Count entries, and any extra values are ignored. Because Dictionary.Add is
        /// used, a repeated key throws ArgumentException instead of overwriting.
        /// </summary>
        public void ReadX2Dic<T0, T1, T2>(List<T0> Keys, List<T2> Values, ref Dictionary<T0, T1> Source) where T2 : Single_V<T1>, new()
        {
            Source = new Dictionary<T0, T1>();
            for (int i = 0; i < Keys.Count; i++)
            {
                Source.Add(Keys[i], Values[i].GetValue());
            }
        }
        public void ReadX2List<T0, T1>(List<T0> Source, ref List<T1> Target) where T0 : Single_V<T1>
        {
            Target = new List<T1>();
            foreach (var item in Source)
            {
                Target.Add(item.GetValue());
            }
        }

        /// <summary>
        /// Asks SerializeUtils.CreateObject for an empty instance from the numeric type code. That
        /// instance is then filled from data through MyGameSaveD.
        /// </summary>
        public T ReadVariable<T>(SerializeType MyType, SaveBasicData data) where T : MySerializable
        {
            var instantS = SerializeUtils.CreateObject((byte)MyType);
            return MyGameSaveD.Instance.Read<T>(instantS, data);
        }
        public T ReadVariable<T>(MySerializable ob, SaveBasicData data) where T : MySerializable
        {
            return MyGameSaveD.Instance.Read<T>(ob, data);
        }

        public PropertyEntity ReadPropertyEntity(ClientLogic.Role role, MySavePropertyData Data)
        {
            PropertyEntity InstantM;
            // The entity is created from the saved ClassId before any saved values are copied in.
            // The record therefore has to carry the ClassId that PropertyD expects.
            InstantM = PropertyD.Instance.CreatePropertyEntity<PropertyEntity>(Data.ClassId);
            return MyGameSaveD.Instance.Read<PropertyEntity>(InstantM, Data);
        }

        public ClientLogic.EquipMent ReadEquipMent(ClientLogic.Role role, MySaveEquipInfo Data)
        {
            ClientLogic.EquipMent InstantM;
            // The equipment is constructed from the class id of its nested property record, its
            // number, its slot index and the owning role. Only after that is the rest of the
            // record read into it.
            InstantM = new ClientLogic.EquipMent(Data.mySavePropertyData.ClassId.ToString(), Data.EquipNum, Data.PosIndex, role);
            return MyGameSaveD.Instance.Read<ClientLogic.EquipMent>(InstantM, Data);
        }
        public PropHandler ReadPropHandler(ClientLogic.Role role, MySavePropHandler Data)
        {
            PropHandler InstantM;
            InstantM = new PropHandler(role);
            return MyGameSaveD.Instance.Read<PropHandler>(InstantM, Data);
        }
        public ClientLogic.Role ReadCharacterEntity(Player player, MySaveCharacter Data)
        {
            ClientLogic.RoleCreateInfo InstantS;
            // Level and Exp go to the constructor through RoleCreateInfo, and the Id is passed as
            // a string. myPlayer is assigned before Read runs, so the role already has its player
            // when the saved fields are copied in.
            InstantS = new ClientLogic.RoleCreateInfo(Data.Id.ToString(), Data.Level, Data.Exp);
            ClientLogic.Role instantM = new ClientLogic.Role(InstantS);
            instantM.myPlayer = player;
            return MyGameSaveD.Instance.Read<ClientLogic.Role>(instantM, Data);
        }
        public ClientLogic.CombatFlag ReadCombatFlag(Player player, MySaveCombatFlag Data)
        {
            ClientLogic.CombatFlag instantM = new ClientLogic.CombatFlag();
            return MyGameSaveD.Instance.Read<ClientLogic.CombatFlag>(instantM, Data);
        }

        /// <summary>
        /// 此方法通过反射读取的方式得到ob的，类中含有的save类中也含有的属性
        /// 并把save类中的数据存入ob中
        /// </summary>
        /// <param name="ob"></param>
        public virtual void Read(MySerializable ob)
        {
            // GetFields() with no arguments returns only public fields, so private state is never
            // copied. Fields are matched by name alone. A same-named field whose type cannot take
            // the value makes SetValue throw. Fields that exist on only one side are skipped.
            System.Type InstantType = GetType();
            System.Type ObType = ob.GetType();
            FieldInfo[] InstantField = InstantType.GetFields();
            FieldInfo[] ObField = ObType.GetFields();
            Dictionary<string, FieldInfo> ObVariableList = ObField.ToDictionary(p => p.Name);
            foreach (var item in InstantField)
            {
                if (ObVariableList.ContainsKey(item.Name))
                {
                    ObVariableList[item.Name].SetValue(ob, item.GetValue(this));
                }
            }
        }

        public virtual void Read(MySerializable ob, List<System.Action<MySerializable>> FuncList)
        {
            // Performs no copying itself. It runs each action on ob in list order, so any order
            // between the actions must come from the caller's list.
            foreach (var item in FuncList)
            {
                item(ob);
            }
        }

        public virtual void Save(MySerializable ob, List<System.Action<MySerializable>> FuncList)
        {
            foreach (var item in FuncList)
            {
                item(ob);
            }
        }
        /// <summary>
        /// 此方法通过反射读取的方式得到ob的，类中含有的save类中也含有的属性
        /// </summary>
        /// <param name="ob"></param>
        public virtual void Save(MySerializable ob)
        {
            // Mirror of Read(MySerializable): the values flow from ob into this record for every
            // public field name the two types share.
            System.Type InstantType = GetType();
            System.Type ObType = ob.GetType();
            FieldInfo[] InstantField = InstantType.GetFields();
            FieldInfo[] ObField = ObType.GetFields();
            Dictionary<string, FieldInfo> ObVariableList = ObField.ToDictionary(p => p.Name);
            foreach (var item in InstantField)
            {
                if (ObVariableList.ContainsKey(item.Name))
                {
                    item.SetValue(this, ObVariableList[item.Name].GetValue(ob));
                }
            }
        }
    }


}
