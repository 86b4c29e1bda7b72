/*
 * Pairs a toast preference value with a flag for whether it can be sent to Teams.
 */
namespace Eltaria.DataObject.ToastPreference
{
    public class ToastPreferenceWithMsTeamsSdo
    {
        public ToastPreferenceValueTypeSdo ToastPreferenceValue { get; set; }
        public bool CanSendToMsTeams { get; set; }
    }

}
