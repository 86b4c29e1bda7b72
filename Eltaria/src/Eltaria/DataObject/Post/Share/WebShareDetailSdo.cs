/*
 * Web share detail variant. It adds post type names, a multishare link and date, layout and
 * quoted-tweet flags, a company page comment lock, an import flag, a name and a long summary. Type
 * always reports Web.
 */
namespace Eltaria.DataObject.Post.Share
{
    public class WebShareDetailSdo : ShareDetailSdo
    {
        public WebShareDetailSdo() { }

        public string PsType { get; set; }

        public string PsSubtype { get; set; }

        public string MultishareLink { get; set; }

        public long MultisharePostDate { get; set; }

        public bool IsRightAlign { get; set; }

        public bool SourcePostIsQuotedTweet { get; set; }

        public bool CompanyPageShareCommentIsNotEditable { get; set; }

        public bool IsImported { get; set; }

        public string SoaName { get; set; }

        public string SummaryLong { get; set; }

        public override ShareDetailTypeSdo Type => ShareDetailTypeSdo.Web;
    }
}
