/*
 * Wraps any item with the top user groups it relates to for selectors.
 */
using System.Collections.Generic;
using Eltaria.DataObject.UserGroup;

namespace Eltaria.DataObject.PermissionScope;

public class EntityGroupWrapper<T>
{
    /// <summary>
    /// Groups stays null here but is empty after the item-only constructor.
    /// </summary>
    public EntityGroupWrapper()
    { }

    public EntityGroupWrapper(T item)
    {
        Item = item;
        Groups = new List<TopUserGroupForSelectorSdo>();
    }

    public EntityGroupWrapper(T item, IEnumerable<TopUserGroupForSelectorSdo> groups)
    {
        Item = item;
        Groups = groups;
    }

    public T Item { get; set; }
    public IEnumerable<TopUserGroupForSelectorSdo> Groups { get; set; }
}
