/*
 * ChannelSdo variant with Type Pictured, which ChannelConverter also builds for any non-Colored
 * Type.
 */
namespace Eltaria.DataObject.Channel
{
    public class PicturedChannelSdo : ChannelSdo
    {
        public override ChannelTypeSdo Type => ChannelTypeSdo.Pictured;
    }
}
