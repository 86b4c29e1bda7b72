namespace Eltaria.DataObject.WebAPI.ApiResponses.Channel.AdminPage
{
    /// <summary>
    /// A channel as listed to the admin.
    /// </summary>
    public class AdminChannelItemSdo
    {
    }
}
