/*
 * Holds a Workplace group's id, name and privacy string, with helpers that test that string.
 */
namespace Eltaria.DataObject.Company.Workplace
{
    public class WorkplaceGroup
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Privacy { get; set; }

        /// <summary>
        /// Each check lowercases with the invariant culture, so "OPEN" or "Open" match; a null
        /// Privacy makes all three checks false.
        /// </summary>
        public bool IsOpen() => Privacy?.ToLowerInvariant() == "open";
        public bool IsClosed() => Privacy?.ToLowerInvariant() == "closed";
        public bool IsSecret() => Privacy?.ToLowerInvariant() == "secret";
    }
}
