/*
 * Entity is a DataObject that belongs to a Container and takes that container's domain, or none
 * when the container is null.
 */
using Common;

public abstract class Entity : DataObject
{
    private Container container;

    /// <summary>
    /// 构造一个对象，如果传递了参数，将数据导入到对象中
    /// </summary>
    public Entity(Container container, string index, Dbase db): base(container == null ? null : container.Domain, index, db)
    {
        this.container = container;
        this.index = index;
    }

    public Container Container { get { return container; } }
}
