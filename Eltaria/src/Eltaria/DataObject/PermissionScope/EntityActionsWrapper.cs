/*
 * Wraps any item with its entity actions; the item-only constructor starts an empty list, while
 * the parameterless one leaves it null.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.PermissionScope;

public class EntityActionsWrapper<T>
{
    public EntityActionsWrapper()
    { }

    public EntityActionsWrapper(T item)
    {
        Item = item;
        Actions = new List<EntityActionSdo>();
    }

    public EntityActionsWrapper(T item, List<EntityActionSdo> actions)
    {
        Item = item;
        Actions = actions;
    }

    public T Item { get; set; }
    public List<EntityActionSdo> Actions { get; set; }
}
