namespace Eltaria.DataObject.Media
{
    public class MediaPlayerTextTrackSdo
    {
        /// <summary>
        /// encrypted url when not live stream
        /// </summary>
        public string Url { get; set; }
        public string LangCode { get; set; }
        public string LangLabel { get; set; }
    }
}
