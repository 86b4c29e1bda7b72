namespace Eltaria.DataObject.FilterRule
{
    /// <summary>
    /// One criterion of a filter rule.
    /// </summary>
    public class FilterRuleCriteriaSdo
    {
    }
}
