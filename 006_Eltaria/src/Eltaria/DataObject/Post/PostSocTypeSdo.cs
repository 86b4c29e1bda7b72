namespace Eltaria.DataObject.Post
{
    public enum PostSocTypeSdo
    {
        /// <summary>
        /// none is 0; the rest follow by position, so order is significant.
        /// </summary>
        none = 0, // Manual insert.
        edito,
        imported,
        news,
        quiz,
        poll,
        usc,
        cta,
        idea,
        html,
        content,
        video,
        live,
        publish,
        match
    }
}
