/*
 * Carries share details as strings, including the action, post key, network, permalink and nested
 * tracking data.
 */
using Eltaria.DataObject.Post;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions
{
    public class ShareInfoPCL
    {
        public string act { get; set; }
        public string postKey { get; set; }
        /// <summary>
        /// A plain string, while targetNetwork holds a JSON object with primary and secondary
        /// network types.
        /// </summary>
        public string network { get; set; }
        /// <summary>
        /// (format json)
        ///  {"NetworkType":"Rss","SecondaryNetworkType":null}
        /// </summary>
        public string targetNetwork { get; set; }
        public bool IsImportedPost { get; set; }
        public string permalink { get; set; }
        public TrackInfoPCL trackInfos { get; set; }
    }
}
