namespace Eltaria.DataObject.SocialNetwork
{
    /// <summary>
    /// Whether the user is connected to one social network.
    /// </summary>
    public class SocialNetworkConnectionSdo
    {
        public string SocialNetworkName { get; set; }
        public bool IsConnected { get; set; }
    }
}
