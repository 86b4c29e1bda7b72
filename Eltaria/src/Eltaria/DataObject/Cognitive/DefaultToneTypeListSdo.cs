/*
 * Names a default tone type and gives its prompt text.
 */
namespace Eltaria.DataObject.Cognitive;

public class DefaultToneTypeListSdo
{
    public Guid ToneTypeId { get; set; }
    public string Prompt { get; set; }
    public string Name { get; set; }
}
