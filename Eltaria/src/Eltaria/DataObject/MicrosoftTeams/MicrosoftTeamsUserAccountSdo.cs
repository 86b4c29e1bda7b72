/*
 * Pairs an Id string with a UserPrincipalName string, both freely settable.
 */
namespace Eltaria.DataObject.MicrosoftTeams
{
    public class MicrosoftTeamsUserAccountSdo
    {
        public string Id { get; set; }
        public string UserPrincipalName { get; set; }
    }
}
