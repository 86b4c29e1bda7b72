namespace Eltaria.DataObject.Invitation
{
    /// <summary>
    /// The company settings of invitations.
    /// </summary>
    public class InvitationSettingsSdo
    {
    }
}
