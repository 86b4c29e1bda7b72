namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// Name of a kudos in one culture; IsDefault marks the fallback content.
    /// </summary>
    public class KudosContentSdo
    {
        public string Name { get; set; }
        public string CultureName { get; set; }
        public bool IsDefault { get; set; }
    }
}
