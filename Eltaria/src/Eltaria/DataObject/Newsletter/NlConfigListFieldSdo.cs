/*
 * Columns of the newsletter configuration list, numbered 0 to 8 in declaration order.
 */
namespace Eltaria.DataObject.Newsletter
{
    public enum NlConfigListFieldSdo
    {
        State,
        Periodicity,
        Audience,
        ConfigName,
        LastUpdate,
        Updater,
        PermScopeAudience,
        AudienceName,
        LastSentDate
    }
}
