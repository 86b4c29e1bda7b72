using System.ComponentModel;

namespace Eltaria.DataObject.SocialWall
{
    /// <summary>
    /// Defines the type of a social wall configuration
    /// </summary>
    public enum SocialWallConfigTypeSdo
    {
        /// <summary>
        /// Represents a regular social wall page
        /// </summary>
        [Description("Wall")]
        Wall,

        /// <summary>
        /// Represents a widget to be embeded in iframe into an external page
        /// </summary>
        [Description("Widget")]
        Widget,

        /// <summary>
        /// Represents an authenticated widget (associated with an API key), see ban/external_share/authWidget/index
        /// </summary>
        [Description("AuthWidget")]
        AuthWidget,

        /// <summary>
        /// Represents an unauthenticated widget (with an API key iframe-parameterized) to be embeded in iframe into an external page
        /// </summary>
        [Description("PublicApiWidget")]
        PublicApiWidget
    }
}
