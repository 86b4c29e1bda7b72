/*
 * Turns a content tile's JSON into the matching tile class. Create reads "Type" and maps most
 * content kinds straight to a tile class. Call-to-action and user-content tiles need more fields,
 * so Create hands the JObject to GetCtaTile or GetUserContentTile. These cross-check a type, a
 * subtype and a kind, and build a tile only when they agree. Every unrecognised, missing or
 * inconsistent combination yields null instead of an exception.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Content;
using Eltaria.DataObject.Content.Ctas;
using Eltaria.DataObject.Content.Tiles;
using Eltaria.DataObject.Content.Tiles.Ctas;
using Eltaria.DataObject.Content.Tiles.UserContents;
using Eltaria.DataObject.Content.UserContent;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.JsonConverters.ContentTile
{
    public class ContentTileSdoItemConverter : JsonCreationConverter<ContentTileSdo>
    {
        protected override ContentTileSdo Create(System.Type objectType,
            JObject jObject)
        {
            var type = jObject.Value<string>("Type");
            // A missing or empty Type is rewritten to the name of None. It then goes through the
            // same parse and ends at the None case, giving null.
            if (string.IsNullOrEmpty(type))
            {
                type = ContentTypeDiscriminatorSdo.None.ToString();
            }

            // Here the parse result is checked, so unknown text returns null instead of becoming
            // the zero value. Numeric text still parses and reaches the switch.
            if (!System.Enum.TryParse(type, out ContentTypeDiscriminatorSdo discriminator))
            {
                return null;
            }

            switch (discriminator)
            {
                case ContentTypeDiscriminatorSdo.None:
                    return null;
                case ContentTypeDiscriminatorSdo.InternalNews:
                    return new InternalContentTileSdo();
                case ContentTypeDiscriminatorSdo.Quiz:
                    return new QuizContentTileSdo();
                case ContentTypeDiscriminatorSdo.Survey:
                    return new SurveyContentTileSdo();
                case ContentTypeDiscriminatorSdo.ContentForSharing:
                    return new ForSharingContentTileSdo();
                case ContentTypeDiscriminatorSdo.Cta:
                    // Cta and UserContent tiles cannot be chosen from Type alone, so the helpers
                    // below read further fields.
                    return GetCtaTile(jObject);
                case ContentTypeDiscriminatorSdo.Live:
                    return new LiveContentTileSdo();
                case ContentTypeDiscriminatorSdo.SocialNetworkContent:
                    return new SocialNetworkContentTileSdo();
                case ContentTypeDiscriminatorSdo.AdminExternalContent:
                    return new ExternalContentTileSdo();
                case ContentTypeDiscriminatorSdo.PersonalisedTile:
                    return new PersonalisedContentTileSdo();
                case ContentTypeDiscriminatorSdo.Poll:
                    return new PollContentTileSdo();
                case ContentTypeDiscriminatorSdo.UserContent:
                    return GetUserContentTile(jObject);
                case ContentTypeDiscriminatorSdo.SupportMyCause:
                    return new SmcContentTileSdo();
                case ContentTypeDiscriminatorSdo.Match:
                    return new MatchContentTileSdo();
                // Enum members with no case, and numeric text that names no member, land here and
                // give null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds a call-to-action tile only when CtaType and PostSocSubtype are both present, both
        /// parse, and name the same kind: Event with cta_event, Invitation with cta_invite, Mobile
        /// with cta_mobile, SuggestContent with cta_usc. For example, CtaType "Event" with
        /// PostSocSubtype "cta_invite" passes parsing but matches no pair, so it returns null.
        /// </summary>
        private BaseCtaContentTileSdo GetCtaTile(JObject jObject)
        {
            var subtype = jObject.Value<string>("PostSocSubtype");
            var ctaType = jObject.Value<string>("CtaType");
            if (string.IsNullOrEmpty(subtype) || string.IsNullOrEmpty(ctaType))
            {
                return null;
            }

            // Both parses are case-sensitive, so the subtype text must match member names such as
            // cta_event exactly.
            if (!System.Enum.TryParse(subtype, out PostSocSubtypeSdo postSocSubtype) ||
                !System.Enum.TryParse(ctaType, out CtaContentTypeDiscriminatorSdo ctaContentType))
            {
                return null;
            }

            if (ctaContentType == CtaContentTypeDiscriminatorSdo.Event &&
                postSocSubtype == PostSocSubtypeSdo.cta_event)
            {
                return new CtaEventContentTileSdo();
            }
            if (ctaContentType == CtaContentTypeDiscriminatorSdo.Invitation &&
                postSocSubtype == PostSocSubtypeSdo.cta_invite)
            {
                return new CtaInvitationContentTileSdo();
            }
            if (ctaContentType == CtaContentTypeDiscriminatorSdo.Mobile &&
                postSocSubtype == PostSocSubtypeSdo.cta_mobile)
            {
                return new CtaMobileContentTileSdo();
            }
            if (ctaContentType == CtaContentTypeDiscriminatorSdo.SuggestContent &&
                postSocSubtype == PostSocSubtypeSdo.cta_usc)
            {
                return new CtaSuggestContentTileSdo();
            }

            return null;
        }

        /// <summary>
        /// Builds a user-content tile by checking UserContentType against PostSocType and, except
        /// for ideas, against PostSocSubtype as well. For example, UserContentType "Poll" with
        /// PostSocType "poll" and PostSocSubtype "poll_quick_user" gives a UserPollContentTileSdo.
        /// The same pair with "usc_url" returns null.
        /// </summary>
        private BaseUserContentTileSdo GetUserContentTile(JObject jObject)
        {
            var topLevelType = jObject.Value<string>("PostSocType");
            var userContentType = jObject.Value<string>("UserContentType");

            if (string.IsNullOrEmpty(topLevelType) || string.IsNullOrEmpty(userContentType))
            {
                return null;
            }

            if (!System.Enum.TryParse(topLevelType, out PostSocTypeSdo postSocType) ||
                !System.Enum.TryParse(userContentType,
                    out UserContentTypeDiscriminatorSdo userContentDiscriminatorType))
            {
                return null;
            }

            // Ideas are decided before the subtype is read, so an idea tile needs no
            // PostSocSubtype at all.
            if (userContentDiscriminatorType == UserContentTypeDiscriminatorSdo.Idea &&
                postSocType == PostSocTypeSdo.idea)
            {
                return new UserIdeaContentTileSdo();
            }

            // From here on every variant needs a subtype. A missing or unparsable one returns null
            // even when the other two fields agree.
            var subtype = jObject.Value<string>("PostSocSubtype");
            if (string.IsNullOrEmpty(subtype))
            {
                return null;
            }

            if (!System.Enum.TryParse(subtype, out PostSocSubtypeSdo postSocSubtype))
            {
                return null;
            }

            // External content and photo/video share PostSocType usc and differ only by subtype:
            // usc_url versus usc_nourl.
            if (userContentDiscriminatorType == UserContentTypeDiscriminatorSdo.ExternalContent &&
                postSocType == PostSocTypeSdo.usc && postSocSubtype == PostSocSubtypeSdo.usc_url)
            {
                return new UserExternalContentTileSdo();
            }

            if (userContentDiscriminatorType == UserContentTypeDiscriminatorSdo.PhotoVideo &&
                postSocType == PostSocTypeSdo.usc && postSocSubtype == PostSocSubtypeSdo.usc_nourl)
            {
                return new UserPhotoVideoContentTileSdo();
            }

            if (userContentDiscriminatorType == UserContentTypeDiscriminatorSdo.Poll &&
                postSocType == PostSocTypeSdo.poll && postSocSubtype == PostSocSubtypeSdo.poll_quick_user)
            {
                return new UserPollContentTileSdo();
            }

            // Any other combination, such as PhotoVideo with usc_url, returns null.
            return null;
        }
    }
}
