namespace Eltaria.DataObject.User.DetailPage.Sections
{
    /// <summary>
    /// Headline figures of a user shown on their page.
    /// </summary>
    public class UserSummarySdo
    {
    }
}
