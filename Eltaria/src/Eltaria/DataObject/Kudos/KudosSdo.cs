namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// A kudos as defined by the company.
    /// </summary>
    public class KudosSdo
    {
    }
}
