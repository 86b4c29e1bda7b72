using System.ComponentModel;

namespace Eltaria.DataObject.SocialWall
{
    /// <summary>
    /// Define the SocialWallChannelConfig type (MultiChannel, MyEltaria, TopTrends)
    /// </summary>
    public enum SocialWallChannelConfigTypeSdo
    {
        /// <summary>
        /// MultiChannel Social Wall config
        /// </summary>
        [Description("MultiChannel")]
        MultiChannel = 0,

        /// <summary>
        /// Social Wall config type related to MyEltaria app feature
        /// </summary>
        [Description("MyEltaria")]
        MyEltaria = 1,

        /// <summary>
        /// Social Wall config type related to Follow news app feature
        /// </summary>
        [Description("News")]
        News = 2,

        /// <summary>
        /// Social Wall config type related to TopTrends app feature
        /// </summary>
        [Description("TopTrend")]
        TopTrend = 3
    }
}
