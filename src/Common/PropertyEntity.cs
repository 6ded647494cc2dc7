/*
 * PropertyEntity is the abstract base for serializable entities identified by ClassId. Their item,
 * equip and template data is looked up from PropertyD.Instance on every access rather than stored.
 * Init hands the entity to PropertyD for setup, optionally with an explicit template, and
 * OnDestroy only marks the entity as destroyed. Serialization adds just Amount after the base
 * data, so the other fields are not carried through the stream.
 */
namespace Common
{
    public abstract class PropertyEntity : MySerializable
    {
        public int ClassId;

        public EntityType EntityType;

        public int Amount;

        public int Icon;

        public string Name;

        public bool IsDestroyed;

        private bool IsInit;

        public PropertyPropsHandler PropertyPropsHandler;

        protected PropertyEntity()
        {

        }


        #region 获取数据
        /// <remarks>
        /// 直接从属性模板获取
        /// </remarks>
        public bool IsItem
        {
            get { return PropertyD.Instance.IsItem(ClassId); }
        }
        public bool IsEquip
        {
            get { return PropertyD.Instance.IsEquip(ClassId); }
        }
        public PropertyTemplate PropertyTemplate
        {
            get { return PropertyD.Instance.GetPropertyTemplate(ClassId); }
        }
        #endregion

        public override SerializeType SerializeType
        {
            get
            {
                return SerializeType.PropertyEntity;
            }
        }

        #region 继承 Override
        /// <summary>
        /// This is an empty hook that subclasses override to copy their own state into Target.
        /// </summary>
        public virtual void CloneInherit(PropertyEntity Target)
        {//继承
        }
        public virtual void Init()
        {//第一次初始
            // IsInit is set on the first call, but InitProperty runs on every call, not only the
            // first.
            if (!IsInit)
            {
                IsInit = true;
            }
            PropertyD.Instance.InitProperty(this);

        }
        public virtual void Init(PropertyTemplate m)
        {//第一次初始
            if (!IsInit)
            {
                IsInit = true;
            }
            PropertyD.Instance.InitProperty(this, m);

        }

        public virtual void OnDestroy()
        {
            IsDestroyed = true;
        }
        #endregion

        #region MySerializable 序列化
        public override void Serialize(MyBinaryWriter writer)
        {
            base.Serialize(writer);
            // DeSerialize must read in this same order: base data, then Amount.
            writer.Write(Amount);

        }

        public override void DeSerialize(MyBinaryReader reader)
        {
            base.DeSerialize(reader);
            Amount = reader.ReadInt32();
        }
        #endregion



    }
}
