namespace Eltaria.DataObject.Post
{
    public enum PostSocStateSdo
    {
        /// <summary>
        /// Explicit values from 0; none is the default state.
        /// </summary>
        none = 0,
        draft = 1,
        waitingvalidation = 2,
        refused = 3,
        validated = 4,
        published = 5,
        archived = 6,
        deleted = 7,
        hiddendraft = 8,
        proposed = 9,
        suggested = 10,
        processing = 11,
        processingerror = 12,
        bookmark = 13
    }
}
