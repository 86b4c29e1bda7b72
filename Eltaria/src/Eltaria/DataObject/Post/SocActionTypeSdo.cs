namespace Eltaria.DataObject.Post
{
    public enum SocActionTypeSdo
    {
        /// <summary>
        /// Explicit values from 0.
        /// </summary>
        comment = 0,
        like = 1,
        mail = 2,
        print = 3 // File used to print PDF or Plain text.
    }
}
