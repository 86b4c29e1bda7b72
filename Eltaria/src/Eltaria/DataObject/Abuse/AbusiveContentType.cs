namespace Eltaria.DataObject.Abuse
{
    /// <summary>
    /// nouveau membre taguer AbusiveContentType.XXXX pour un nouveau type signalement
    /// </summary>
    public enum AbusiveContentType
    {
        /// <summary>
        /// Values start at 1, so 0 matches no member and shows an unset type.
        /// </summary>
        Content = 1,
        Comment = 2,
        User = 3,
        Other = 4, 

        /// <summary>
        /// This value sits far outside the 1 to 4 range.
        /// </summary>
        Dudule = 666,
        PostReaction = 5
    }
}
