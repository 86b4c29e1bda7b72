namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// A kudos received by a user, with how many times.
    /// </summary>
    public class AggregatedUserKudosLightSdo
    {
    }
}
