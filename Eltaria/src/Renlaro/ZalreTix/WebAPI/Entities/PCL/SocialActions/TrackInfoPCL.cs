/*
 * Groups five tracking values as free-form strings: type, id, action, entity and entity id.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions
{
    public class TrackInfoPCL
    {
        public string trackType { get; set; }
        public string trackId { get; set; }
        public string trackAction { get; set; }
        public string trackEntity { get; set; }
        public string trackEntityId { get; set; }
    }
}
