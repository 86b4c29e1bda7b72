/*
 * One selectable filter value, given as an identifier and a display name.
 */
namespace Eltaria.DataObject.StatsV2.Request
{
    public class ConfigFilterValue
    {
        public string Id { get; set; } 
        public string Name { get; set; } 
    }
}
