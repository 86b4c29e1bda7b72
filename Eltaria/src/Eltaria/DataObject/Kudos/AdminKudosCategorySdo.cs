namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// A kudos category with its kudos, as listed to the admin.
    /// </summary>
    public class AdminKudosCategorySdo
    {
    }
}
