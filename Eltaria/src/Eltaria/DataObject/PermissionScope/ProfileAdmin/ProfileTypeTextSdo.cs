/*
 * Labels an entity type together with its module and the module's label.
 */
namespace Eltaria.DataObject.PermissionScope.ProfileAdmin;

public class ProfileTypeTextSdo
{
    public ProfileTypeTextSdo()
    {
    }

    public ProfileTypeTextSdo(EntityTypeModuleSdo module, string moduleLabel, EntityTypeSdo type, string label)
    {
        Module = module;
        ModuleLabel = moduleLabel;
        Type = type;
        Label = label;
    }

    /// <summary>
    /// Module and ModuleLabel are get-only, so only the four-argument constructor sets them.
    /// </summary>
    public EntityTypeModuleSdo Module { get; }
    public string ModuleLabel { get; }
    public EntityTypeSdo Type { get; set; }
    public string Label { get; set; }
}
