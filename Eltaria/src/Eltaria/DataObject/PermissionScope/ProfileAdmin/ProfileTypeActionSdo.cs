/*
 * Pairs an entity type with an action and whether the profile enables it.
 */
namespace Eltaria.DataObject.PermissionScope.ProfileAdmin;

public class ProfileTypeActionSdo
{
    public ProfileTypeActionSdo()
    { }

    /// <summary>
    /// IsEnabled keeps its default of false with this constructor.
    /// </summary>
    public ProfileTypeActionSdo(EntityTypeSdo type, EntityActionSdo action)
    {
        Type = type;
        Action = action;
    }

    public ProfileTypeActionSdo(EntityTypeSdo type, EntityActionSdo action, bool isEnabled)
    {
        Type = type;
        Action = action;
        IsEnabled = isEnabled;
    }

    public EntityActionSdo Action { get; set; }
    public EntityTypeSdo Type { get; set; }
    public bool IsEnabled { get; set; }
}
