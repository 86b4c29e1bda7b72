/*
 * Chat kinds numbered 0 to 3, ending with UnknownFutureValue.
 */
namespace Eltaria.DataObject.MicrosoftTeams.Enums
{

    public enum MicrosoftTeamsChatType
    {
        OneOnOne = 0,
        Group = 1,
        Meeting = 2,
        UnknownFutureValue = 3
    }
}
