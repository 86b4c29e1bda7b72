/*
 * Text and value pair for a social network entity. The two-argument constructor takes value first,
 * then text, and the empty constructor leaves both null.
 */
namespace Eltaria.DataObject.Share.TargetAudience
{
    public class SocialNetworkEntityItemSdo
    {
        public SocialNetworkEntityItemSdo() { }

        public SocialNetworkEntityItemSdo(string value, string text) 
        {
            Value = value;
            Text = text;
        }

        public string Text { get; set; }

        public string Value { get; set; }
    }
}
