namespace Eltaria.DataObject.User.DetailPage.Sections
{
    /// <summary>
    /// Headline figures of a user shown on their page: rank and points.
    /// </summary>
    public class UserSummarySdo
    {
        public int Rank { get; set; }
        public int TotalPoints { get; set; }
    }
}
