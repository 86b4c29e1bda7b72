/*
 * Four display modes; Enabled is 0, so an unset value means Enabled.
 */
namespace Eltaria.DataObject.Leaderboards
{
    public enum LeaderboardDisplayTypeSdo
    {
        Enabled,
        Disabled,
        AdminOnly,
        Hidden
    }
}
