/*
 * Match result kinds; Unknown is 0, so an unset value reads as Unknown.
 */
namespace Eltaria.DataObject.Prognostic
{
    public enum MatchResultTypeSdo
    {
        Unknown,
        Win,
        Loss,
        Draw,
        Participant,
        Score
    }
}
