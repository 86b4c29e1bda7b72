/*
 * Names a group, with an optional group id.
 */
namespace Eltaria.DataObject.Cognitive;

public class GroupConfigSdo
{
    public Guid? GroupId { get; set; }
    public string Name { get; set; }
}
