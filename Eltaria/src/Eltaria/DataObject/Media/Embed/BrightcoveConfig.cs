/*
 * Holds the setting key names read for a Brightcove connector: account, client credentials, player
 * and encoding profile, as shared string constants.
 */
namespace Eltaria.DataObject.Media.Embed
{
    public static class BrightcoveConfig
    {
        public static readonly string ACCOUNT_ID = "account_id";
        public static readonly string CLIENT_ID = "client_id";
        public static readonly string CLIENT_SECRET = "client_secret";
        public static readonly string PLAYER_IDENTIFIER = "player_identifier";
        public static readonly string ENCODING_PROFILE = "encoding_profile";
    }
}
