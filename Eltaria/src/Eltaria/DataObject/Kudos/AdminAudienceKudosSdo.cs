namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// A kudos as listed in an audience.
    /// </summary>
    public class AdminAudienceKudosSdo
    {
    }
}
