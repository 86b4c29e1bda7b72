namespace Eltaria.DataObject.Invitation
{
    /// <summary>
    /// A filter the invitation list can be filtered on.
    /// </summary>
    public class AvailableInvitationFilterSdo
    {
    }
}
