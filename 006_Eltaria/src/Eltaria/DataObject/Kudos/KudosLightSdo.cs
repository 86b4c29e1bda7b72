namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// A kudos a user can give.
    /// </summary>
    public class KudosLightSdo
    {
    }
}
