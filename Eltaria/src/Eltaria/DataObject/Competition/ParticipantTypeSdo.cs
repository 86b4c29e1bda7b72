/*
 * Two participant kinds; Nation is 0 and the default.
 */
namespace Eltaria.DataObject.Competition
{
    public enum ParticipantTypeSdo
    {
        Nation,
        Club,
    }
}
