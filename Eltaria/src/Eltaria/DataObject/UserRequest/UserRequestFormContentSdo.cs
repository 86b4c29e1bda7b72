namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// The texts of a user request form in one culture.
    /// </summary>
    public class UserRequestFormContentSdo
    {
        public string Culture { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
