namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// One row of the kudos analytics.
    /// </summary>
    public class KudosAnalyticsEntrySdo
    {
    }
}
