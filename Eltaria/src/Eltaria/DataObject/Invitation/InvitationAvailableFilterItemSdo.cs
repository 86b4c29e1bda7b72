namespace Eltaria.DataObject.Invitation
{
    /// <summary>
    /// One value the invitation list can be filtered on.
    /// </summary>
    public class InvitationAvailableFilterItemSdo
    {
        public string Label { get; set; }
        public InvitationFilterValueSdo Value { get; set; }
    }
}
