/*
 * Labels an entity action, optionally for one entity type.
 */
namespace Eltaria.DataObject.PermissionScope.ProfileAdmin;

public class ProfileActionTextSdo
{
    public ProfileActionTextSdo()
    { }

    public ProfileActionTextSdo(EntityTypeSdo? type, EntityActionSdo action, string label)
    {
        Type = type;
        Action = action;
        Label = label;
    }

    public EntityTypeSdo? Type { get; set; }
    public EntityActionSdo Action { get; set; }
    /// <summary>
    /// Computed from Action on each read, true for List, Read, Create, Update and Delete.
    /// </summary>
    public bool IsMain => Action.IsMain();

    public string Label { get; set; }
}
