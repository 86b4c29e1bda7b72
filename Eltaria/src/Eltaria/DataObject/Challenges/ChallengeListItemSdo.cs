/*
 * One row of a challenge list; its picture URL starts null.
 */
namespace Eltaria.DataObject.Challenges;

public class ChallengeListItemSdo
{
    public Guid Id { get; set; }
    public string? Name { get; set; }
    public ChallengeStateSdo State { get; set; }
    public string PictureUrl { get; set; } = null!;
}
