/*
 * Holds the equipment, item and equipment-type tables read from equip.csv, item.csv and
 * equip_type.csv, answers lookups by id, and builds Equip or Item entities. Init must run before
 * any lookup; it registers the enums the rows use and registers itself as the reload action for
 * all three files. CreatePropertyEntity picks the entity class from the table that holds the id,
 * and InitProperty then copies name and icon from the template and sets the entity type. The shop
 * and class queries scan the equipment table on each call.
 */
using System.Collections.Generic;
using ClientLogic;

namespace Common
{
    /// <summary>
    /// 装备、道具和装备类型的模板，以及装备/道具实体的创建
    /// </summary>
    public class PropertyD
    {
        public static PropertyD Instance = new PropertyD();

        /// <summary>
        /// Aliases of Const class ids; CREDIT and RESOURCE_1 share the money id.
        /// </summary>
        public const int CREDIT = Const.MONEY_CLASS_ID;
        public const int RESOURCE_1 = Const.MONEY_CLASS_ID;
        public const int RESOURCE_3 = Const.OIL_CLASS_ID;
        public const int RESOURCE_4 = Const.BOMB_CLASS_ID;
        public const int RESOURCE_5 = Const.IRON_CLASS_ID;
        public const int RESOURCE_6 = Const.ALUMINUM_CLASS_ID;

        private Dictionary<int, EquipTemplate> myEquipConfigs = new Dictionary<int, EquipTemplate>();
        private Dictionary<int, ItemTemplate> myItemConfigs = new Dictionary<int, ItemTemplate>();
        private Dictionary<int, EquipTypeTemplate> myEquipTypeConfigs = new Dictionary<int, EquipTypeTemplate>();

        /// <summary>
        /// Changing any one of the three files reruns all of Init, which rebuilds all three tables.
        /// Within a file, a later row with a repeated key overwrites an earlier one.
        /// </summary>
        public void Init()
        {
            JsonImportD.Instance.RegisterEnum(typeof(MyEquipType));
            JsonImportD.Instance.RegisterEnum(typeof(MyEquipQuality));
            JsonImportD.Instance.RegisterEnum(typeof(EquipExtraClass));
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("equip.csv", Instance.Init);
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("item.csv", Instance.Init);
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("equip_type.csv", Instance.Init);

            myEquipConfigs = new Dictionary<int, EquipTemplate>();
            // equip.csv
            foreach (var template in JsonImportD.Instance.ReadCsvFileToJsonList<EquipTemplate>("equip.csv"))
            {
                myEquipConfigs[template.ClassID] = template;
            }
            myItemConfigs = new Dictionary<int, ItemTemplate>();
            // item.csv
            foreach (var template in JsonImportD.Instance.ReadCsvFileToJsonList<ItemTemplate>("item.csv"))
            {
                myItemConfigs[template.ClassID] = template;
            }
            myEquipTypeConfigs = new Dictionary<int, EquipTypeTemplate>();
            // equip_type.csv
            foreach (var template in JsonImportD.Instance.ReadCsvFileToJsonList<EquipTypeTemplate>("equip_type.csv"))
            {
                myEquipTypeConfigs[template.Id] = template;
            }
        }

        public bool IsEquip(int id)
        {
            return myEquipConfigs.ContainsKey(id);
        }

        public bool IsItem(int id)
        {
            return myItemConfigs.ContainsKey(id);
        }

        /// <summary>
        /// 装备返回EquipTemplate，道具返回ItemTemplate，都不是返回null
        /// </summary>
        public PropertyTemplate GetPropertyTemplate(int id)
        {
            // Equipment is checked before items, so an id found in both files resolves to its
            // EquipTemplate.
            EquipTemplate equip;
            if (myEquipConfigs.TryGetValue(id, out equip))
            {
                return equip;
            }
            ItemTemplate item;
            if (myItemConfigs.TryGetValue(id, out item))
            {
                return item;
            }
            return null;
        }

        public T GetPropertyTemplate<T>(int id) where T : PropertyTemplate
        {
            // The as cast returns null both for an unknown id and for a template of another kind,
            // such as asking for ItemTemplate with an equipment id.
            return GetPropertyTemplate(id) as T;
        }

        public EquipTypeTemplate GetEquipTypeTemplate(int type)
        {
            EquipTypeTemplate template;
            if (myEquipTypeConfigs.TryGetValue(type, out template))
            {
                return template;
            }
            return null;
        }

        /// <summary>
        /// 商店出售的装备：有价格且开放章节不超过chapter
        /// </summary>
        public List<int> GetShopEquipByChapter(int chapter)
        {
            var list = new List<int>();
            foreach (var template in myEquipConfigs.Values)
            {
                // Both tests must pass: a Price of 0 keeps equipment out of the shop in every
                // chapter, and MainChapter 3 shows from chapter 3 on.
                if (template.Price > 0 && template.MainChapter <= chapter)
                {
                    list.Add(template.ClassID);
                }
            }
            return list;
        }

        /// <summary>
        /// 某一小类(Etype)的全部装备id
        /// </summary>
        internal List<int> GetEquipByType(int type)
        {
            // Matches on Etype, not MainType. The order follows the dictionary's enumeration, and
            // BonusD takes the first entry when it does not draw at random.
            var list = new List<int>();
            foreach (var template in myEquipConfigs.Values)
            {
                if (template.Etype == type)
                {
                    list.Add(template.ClassID);
                }
            }
            return list;
        }

        /// <summary>
        /// 按id创建装备或道具实体（不论T是什么），并从模板初始化；id未知时返回null
        /// </summary>
        public T CreatePropertyEntity<T>(int id) where T : PropertyEntity
        {
            PropertyEntity entity;
            // The class is chosen from the id, not from T. If T does not match the Equip or Item
            // created, the final cast returns null, as an unknown id also does.
            if (IsEquip(id))
            {
                entity = new Equip();
            }
            else if (IsItem(id))
            {
                entity = new Item();
            }
            else
            {
                LogUtils.Error("未知的物品id {0}", id);
                return null;
            }
            entity.ClassId = id;
            InitProperty(entity);
            return entity as T;
        }

        /// <summary>
        /// 同一种类的装备/道具可以堆叠
        /// </summary>
        public bool CanCombined(PropertyEntity item, PropertyEntity propertyEntity)
        {
            // Only ClassId is compared; no other field affects stacking.
            return item.ClassId == propertyEntity.ClassId;
        }

        public void InitProperty(PropertyEntity propertyEntity)
        {
            // An unknown ClassId gives a null template, and the overload below then throws when it
            // reads m.Name.
            InitProperty(propertyEntity, GetPropertyTemplate(propertyEntity.ClassId));
        }

        public void InitProperty(PropertyEntity propertyEntity, PropertyTemplate m)
        {
            propertyEntity.Name = m.Name;
            propertyEntity.Icon = m.Icon;
            // Every template that is not an EquipTemplate, ItemTemplate included, is marked as
            // Item.
            propertyEntity.EntityType = m is EquipTemplate ? EntityType.Weapon : EntityType.Item;
        }
    }
}
