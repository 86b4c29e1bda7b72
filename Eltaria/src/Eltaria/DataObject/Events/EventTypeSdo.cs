/*
 * Four event kinds with the evt_ prefix; evt_campaign is 0.
 */
namespace Eltaria.DataObject.Events
{
    public enum EventTypeSdo
    {
        evt_campaign,
        evt_challenge,
        evt_newsletter,
        evt_smc,
    }
}
