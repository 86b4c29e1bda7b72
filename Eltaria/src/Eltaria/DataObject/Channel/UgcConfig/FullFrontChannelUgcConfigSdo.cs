/*
 * Extends FrontChannelUgcConfigSdo with the channel's name, colour, first letter, picture flag and
 * text colour.
 */
namespace Eltaria.DataObject.Channel.UgcConfig
{
    public class FullFrontChannelUgcConfigSdo : FrontChannelUgcConfigSdo
    {
        public string ChannelName { get; set; }
        public string ChannelColor { get; set; }
        public char ChannelFirstLetter { get; set; }
        public bool HasChannelPicture { get; set; }
        public string TextColor { get; set; }
    }
}
