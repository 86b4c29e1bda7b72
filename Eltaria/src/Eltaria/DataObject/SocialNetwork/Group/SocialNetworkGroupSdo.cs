/*
 * An external group: string id, name and icon.
 */
namespace Eltaria.DataObject.SocialNetwork.Group
{
    public class SocialNetworkGroupSdo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }

        public SocialNetworkGroupSdo()
        {
        }
    }
}
