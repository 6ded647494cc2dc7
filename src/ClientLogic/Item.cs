/*
 * Exposes an item's access text, description and store flag by looking up the ItemTemplate for its
 * ClassId again on every read, with no cached copy.
 */
using Common;

namespace ClientLogic
{
    /// <summary>
    /// 道具（资源），属性取自ItemTemplate
    /// </summary>
    public class Item : PropertyEntity
    {
        private ItemTemplate ItemTemplate
        {
            get { return PropertyD.Instance.GetPropertyTemplate<ItemTemplate>(ClassId); }
        }

        public string Access { get { return ItemTemplate.Access; } }
        public string Description { get { return ItemTemplate.Description; } }
        public bool ShowStore { get { return ItemTemplate.ShowStore; } }
    }
}
