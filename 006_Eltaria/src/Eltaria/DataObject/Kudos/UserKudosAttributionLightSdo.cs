namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// A kudos a user received.
    /// </summary>
    public class UserKudosAttributionLightSdo
    {
    }
}
