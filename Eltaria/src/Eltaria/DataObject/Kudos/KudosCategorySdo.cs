namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// A category kudos are grouped in.
    /// </summary>
    public class KudosCategorySdo
    {
    }
}
