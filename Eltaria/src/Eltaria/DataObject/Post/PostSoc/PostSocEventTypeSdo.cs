/*
 * Names three social-post event kinds, valued 0 to 2 by declaration order.
 */
namespace Eltaria.DataObject.Post.PostSoc
{
    public enum PostSocEventTypeSdo
    {
        StateUpdated,
        TranslationValidated,
        Anonymization
    }
}
