/*
 * Wraps a group identifier and name with a list of entity actions.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.PermissionScope;

public class EntityActionsGroupWrapper
{
    /// <summary>
    /// This constructor leaves Actions null, the two-argument one starts it empty, and the
    /// three-argument one stores the given list reference.
    /// </summary>
    public EntityActionsGroupWrapper()
    { }

    public EntityActionsGroupWrapper(Guid id, string name)
    {
        Id = id;
        Name = name;
        Actions = new List<EntityActionSdo>();
    }

    public EntityActionsGroupWrapper(Guid id, string name, List<EntityActionSdo> actions)
    {
        Id = id;
        Name = name;
        Actions = actions;
    }

    public Guid Id { get; set; }
    public string Name { get; set; }
    public List<EntityActionSdo> Actions { get; set; }
}
