namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// A kudos given, to one or several users.
    /// </summary>
    public class KudosAttributionLightSdo
    {
    }
}
