/*
 * Challenge states where None is 5, so the default value 0 is Created.
 */
namespace Eltaria.DataObject.Challenges 
{
    public enum ChallengeStateSdo
    {
        Created = 0,
        InProgress = 1,
        Completed = 2,
        Archived = 3,
        Draft=4,
        None=5
    }
}
