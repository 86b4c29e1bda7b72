/*
 * Requests moving one tone to a given position in the order.
 */
namespace Eltaria.DataObject.Cognitive;

public class MovedToneSdo
{
    public Guid ToneId { get; set; }
    public int Position { get; set; }
}
