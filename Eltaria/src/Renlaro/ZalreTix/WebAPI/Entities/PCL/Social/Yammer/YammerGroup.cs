namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.Yammer
{
    /// <summary>
    /// Id is a long because it is the external group identifier, not a Guid.
    /// </summary>
    public class YammerGroup
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string WebUrl { get; set; }

        /// <summary>
        /// Indicate whether that group has already been shared on Yammer
        /// </summary>
        public bool? HasBeenSharedOn { get; set; }
    }
}
