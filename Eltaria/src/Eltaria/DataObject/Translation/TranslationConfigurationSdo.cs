/*
 * Decides whether a post may be translated. GetTranslationTypes maps a post type, subtype and
 * extract flag to the translation types that apply. IsTranslationAllowed then checks those types
 * against the AllowedTranslations switches. The constructor gives every translation type the same
 * starting value, and callers can change entries afterwards. A post with no type is handled as an
 * external feed item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Post;
namespace Eltaria.DataObject.Translation{
    public class TranslationConfigurationSdo{
        public Dictionary<TranslationTypeSdo, bool> AllowedTranslations { get; set; } = new Dictionary<TranslationTypeSdo, bool>();
        public TranslationConfigurationSdo(bool defaultValue)        {
            AllowedTranslations[TranslationTypeSdo.MediaTextTrack] = false;
            // Writes an entry for every enum value. This lets IsTranslationAllowed find a key for
            // any type GetTranslationTypes returns, as long as the dictionary is not replaced
            // through its setter.
            foreach (TranslationTypeSdo id in Enum.GetValues(typeof(TranslationTypeSdo))){
                AllowedTranslations[id] = defaultValue;
            }
        }
        /// <summary>
        /// The extract flag selects the variant: true gives the extract type, false gives the plain
        /// type, and null gives both. For example, a usc post with subtype usc_url and a null flag
        /// gives UgcLink and UgcLinkExtract.
        /// </summary>
        public List<TranslationTypeSdo> GetTranslationTypes(PostSocTypeSdo? postSocType, PostSocSubtypeSdo? postSocSubtype, bool? isExtractTranslation = null){
            if (postSocType.HasValue){
                switch (postSocType.Value){
                    case PostSocTypeSdo.edito:
                    case PostSocTypeSdo.imported:
                        if (isExtractTranslation == true){
                            return new List<TranslationTypeSdo> {TranslationTypeSdo.AdminImportedExtract};
                        }
                        else if (isExtractTranslation == false){
                            return new List<TranslationTypeSdo> {TranslationTypeSdo.AdminImported};
                        }
                        return new List<TranslationTypeSdo> {TranslationTypeSdo.AdminImported, TranslationTypeSdo.AdminImportedExtract};
                    case PostSocTypeSdo.usc:
                        // Only link posts are split by the extract flag; other usc subtypes give
                        // OtherUgc whatever the flag is.
                        if (postSocSubtype == PostSocSubtypeSdo.usc_url){
                            if (isExtractTranslation == true){
                                return new List<TranslationTypeSdo> {TranslationTypeSdo.UgcLinkExtract};
                            }
                            else if (isExtractTranslation == false){
                                return new List<TranslationTypeSdo> {TranslationTypeSdo.UgcLink};
                            }
                            return new List<TranslationTypeSdo> {TranslationTypeSdo.UgcLink, TranslationTypeSdo.UgcLinkExtract};
                        }
                        return new List<TranslationTypeSdo> {TranslationTypeSdo.OtherUgc};
                    case PostSocTypeSdo.idea:
                        return new List<TranslationTypeSdo> {TranslationTypeSdo.OtherUgc};
                    case PostSocTypeSdo.news:
                    case PostSocTypeSdo.cta:
                    case PostSocTypeSdo.content:
                    case PostSocTypeSdo.video:
                        return new List<TranslationTypeSdo> {TranslationTypeSdo.AdminContent};
                }
            }
            else{
                // No post type means an external feed item, split by the extract flag in the same
                // way as imported posts.
                if (isExtractTranslation == true){
                    return new List<TranslationTypeSdo> {TranslationTypeSdo.ExternalFeedExtract};
                }
                else if (isExtractTranslation == false){
                    return new List<TranslationTypeSdo> {TranslationTypeSdo.ExternalFeed};
                }
                return new List<TranslationTypeSdo> {TranslationTypeSdo.ExternalFeed, TranslationTypeSdo.ExternalFeedExtract};
            }
            // Reached only for a post type the switch does not list; the caller gets null, not an
            // empty list.
            return null;
        }
        /// <summary>
        /// Allowed when any returned type is switched on. For example, an imported post with a null
        /// flag is allowed if either AdminImported or AdminImportedExtract is true. A post type the
        /// switch does not list gives false.
        /// </summary>
        public bool IsTranslationAllowed(PostSocTypeSdo? postSocType, PostSocSubtypeSdo? postSocSubtype, bool? isExtractTranslation = null)        {
            List<TranslationTypeSdo> translationTypes = GetTranslationTypes(postSocType, postSocSubtype, isExtractTranslation);
            if (translationTypes == null){
                return false;
            }
            return translationTypes.Any(tt => AllowedTranslations[tt]);
        }
    }
}
