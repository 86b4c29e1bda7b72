namespace Eltaria.DataObject.Language
{
    /// <summary>
    /// One of the user's content cultures, by culture name, with its rank.
    /// </summary>
    public class OrderedUserContentCultureSdo
    {
        public string Culture { get; set; }
        public int Order { get; set; }
    }
}
