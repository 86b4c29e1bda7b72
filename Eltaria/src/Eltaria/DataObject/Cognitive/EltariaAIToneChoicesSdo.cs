/*
 * A tone option with its prompt, default and activation flags, and display order.
 */
namespace Eltaria.DataObject.Cognitive;

public class EltariaAIToneChoicesSdo
{
    public Guid ToneTypeId { get; set; }
    public string Name { get; set; }
    public string Prompt { get; set; }
    public bool IsDefault { get; set; }
    public bool IsActivated { get; set; }
    public int Order { get; set; }
}
