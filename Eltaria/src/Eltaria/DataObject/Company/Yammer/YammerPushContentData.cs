/*
 * Carries a title, a URL, a thumbnail URL and a free value string, with no logic.
 */
namespace Eltaria.DataObject.Company.Yammer
{
    public class YammerPushContentData
    {
        public string Title { set; get; }
        public string Url { set; get; }
        public string UrlThumb { set; get; }
        public string Value { get; set; }
    }
}
