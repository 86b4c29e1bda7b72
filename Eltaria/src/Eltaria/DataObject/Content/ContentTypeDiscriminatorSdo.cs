/*
 * Content kinds run from None at 0 to Match at 13; InternalNews is 1 here and in
 * ContentCreationDiscriminatorSdo, but UserContent is 11 here versus 4 there.
 */
namespace Eltaria.DataObject.Content
{
    public enum ContentTypeDiscriminatorSdo
    {
        None,
        InternalNews,
        Quiz,
        Survey,
        ContentForSharing,
        Cta,
        Live,
        SocialNetworkContent,
        AdminExternalContent,
        PersonalisedTile,
        Poll,
        UserContent,
        SupportMyCause,
        Match
    }
}
