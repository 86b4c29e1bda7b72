/*
 * One company setting: a string value and a name stored under an integer key.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.Company
{
    public class CompanySetting
    {
        public string Value { get; set; }
        public string Name { get; set; }
        public int Key { get; set; }
    }
}
