using System.Collections.Generic;

using Common.MyLinq;

namespace Common
{
    /// <summary>
    /// Holds an entity's property groups (fixed, basic, additive and armor-expert) as lists of int
    /// lists, plus a color, and merges them into combined lists on request. Serialize writes the
    /// color, then the fixed, basic and additive lists, and DeSerialize reads them back in that
    /// order, so the two methods must change together. ArmorExpertProps and Entity are carried by
    /// neither serialization nor Clone.
    /// </summary>
    public class PropertyPropsHandler : MySerializable
    {
        public PropertyEntity Entity;

        public List<List<int>> FixProp = new List<List<int>>();

        public List<List<int>> BasicProp = new List<List<int>>();

        public List<List<int>> AdditiveProps = new List<List<int>>();

        public List<List<int>> ArmorExpertProps = new List<List<int>>();

        #region 属性
        public GameColor Color = GameColor.None;
        #endregion


        #region 克隆
        /// <summary>
        /// Clone copies into the target passed in, not into this handler. Inner lists go through p
        /// =&gt; p unchanged, so the target can end up holding the same inner List&lt;int&gt;
        /// objects as this handler.
        /// </summary>
        public void Clone(PropertyPropsHandler My)
        {
            My.Color = Color;
            My.FixProp = FixProp.MyLinqSelect(p => p);//固定属性
            My.BasicProp = BasicProp.MyLinqSelect(p => p);//基本属性
            My.AdditiveProps = AdditiveProps.MyLinqSelect(p => p);//附加属性
        }
        #endregion

        #region 序列化
        public override SerializeType SerializeType
        {
            get
            {
                return SerializeType.PropertyEntityProps;
            }
        }
        #endregion
        /// <summary>
        /// The order here is basic then fixed, whereas GetAllProps puts fixed first. A new outer
        /// list is built on each call, so adding to the result does not change the handler.
        /// </summary>
        public List<List<int>> AllBasicProps
        {
            get
            {

                var props = new List<List<int>>();
                props.AddRange(BasicProp);
                props.AddRange(FixProp);
                return props;
            }
        }
        /// <summary>
        /// Returns fixed, basic and additive properties, in that order, in one new list.
        /// </summary>
        public List<List<int>> GetAllProps(RoleDataD role)
        {
            List<List<int>> props = new List<List<int>>();//所有属性
            //固定
            props.AddRange(FixProp);
            //附加
            props.AddRange(BasicProp);
            props.AddRange(AdditiveProps);
            return props;
        }
        #region  序列化 反序列化
        public override void Serialize(MyBinaryWriter writer)
        {
            base.Serialize(writer);
            // The color is written as an int, and DeSerialize casts it back to GameColor.
            writer.Write((int)Color);
            writer.Write(FixProp);
            writer.Write(BasicProp);
            writer.Write(AdditiveProps);

        }

        public override void DeSerialize(MyBinaryReader reader)
        {
            base.DeSerialize(reader);
            Color = (GameColor)reader.ReadInt32();
            FixProp = reader.ReadListX2Int();
            BasicProp = reader.ReadListX2Int();
            AdditiveProps = reader.ReadListX2Int();
        }
        #endregion
    }
}
