namespace Eltaria.DataObject.Invitation
{
    /// <summary>
    /// An invitation sent to join the company network.
    /// </summary>
    public class InvitationSdo
    {
    }
}
