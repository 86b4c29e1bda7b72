namespace Eltaria.DataObject.StatsV2.Request
{
    /// <summary>
    /// An extra column a chart query selects.
    /// </summary>
    public class AuxiliarySelect
    {
    }
}
