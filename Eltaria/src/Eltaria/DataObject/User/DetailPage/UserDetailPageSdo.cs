/*
 * Holds the sections of a user's detail page as separately typed properties, next to the IsMe flag
 * and the profile settings. SetSection takes a section key and a section typed as the shared base
 * class. It downcasts the section and stores it in the property for that key, so callers can fill
 * the sections in any order through one entry point. Calling it twice with the same key overwrites
 * the earlier section. A key that has no case in the switch throws instead of being ignored.
 */
using Eltaria.DataObject.User.DetailPage.Sections;

namespace Eltaria.DataObject.User.DetailPage
{
    public class UserDetailPageSdo
    {
        public bool IsMe { get; set; }
        public UserCopProfileSettingsSdo ProfileSettings { get; set; }
        public UserDetailPageSectionDetailGeneralSdo SectionDetailGeneral { get; set; }
        public UserDetailPageSectionListBadgeSdo SectionListBadge { get; set; }
        public UserDetailPageSectionListLastPostCommentsSdo SectionListLastPostComments { get; set; }
        public UserDetailPageSectionListLastPublishedUgcsSdo SectionListLastPublishedUgcs { get; set; }
        public UserDetailPageSectionListSocialAccountsSdo SectionListSocialAccounts { get; set; }
        public UserDetailPageSectionBioSdo SectionBio { get; set; }
        public UserDetailPageSectionTreesSdo SectionTrees { get; set; }
        public UserDetailPageSectionLastSharedPostsSdo SectionLastSharedPosts { get; set; }
        /// <summary>
        /// These three sections have private setters, so code outside this class can assign them
        /// only through SetSection.
        /// </summary>
        public UserDetailPageSectionMiniDashboard SectionMiniDashboard { get; private set; }
        public UserDetailPageSectionMyMediasSdo SectionMyMedias { get; private set; }
        public UserDetailPageSectionMobileAppSdo SectionMobileApp { get; private set; }
        public UserDetailPageSectionKudosSdo SectionKudos { get; set; }
        public UserDetailPageSectionAdditionalInformationSdo SectionAdditionalInformation { get; set; }
        public UserDetailPageSectionBonuslySdo SectionBonusly { get; set; }
        public UserDetailPageSectionPanopliSdo SectionPanopli { get; set; }

        /// <summary>
        /// Each cast requires the section to be the concrete type that belongs to its key; a
        /// section of the wrong type throws InvalidCastException. A null section passes the cast
        /// and clears the property. For example, SetSection(Bio, someBioSection) assigns
        /// SectionBio, while SetSection(Bio, null) sets SectionBio back to null.
        /// </summary>
        public void SetSection(UserDetailPageSectionKeySdo sectionKey, UserDetailPageSectionSdo section)
        {
            switch (sectionKey)
            {
                case UserDetailPageSectionKeySdo.General:
                    SectionDetailGeneral = (UserDetailPageSectionDetailGeneralSdo)section;
                    break;

                case UserDetailPageSectionKeySdo.Badge:
                    SectionListBadge = (UserDetailPageSectionListBadgeSdo)section;
                    break;

                case UserDetailPageSectionKeySdo.Ugc:
                    SectionListLastPublishedUgcs = (UserDetailPageSectionListLastPublishedUgcsSdo)section;
                    break;

                case UserDetailPageSectionKeySdo.Comment:
                    SectionListLastPostComments = (UserDetailPageSectionListLastPostCommentsSdo)section;
                    break;

                case UserDetailPageSectionKeySdo.SocialAccount:
                    SectionListSocialAccounts = (UserDetailPageSectionListSocialAccountsSdo)section;
                    break;

                case UserDetailPageSectionKeySdo.Bio:
                    SectionBio = (UserDetailPageSectionBioSdo)section;
                    break;

                case UserDetailPageSectionKeySdo.Trees:
                    SectionTrees = (UserDetailPageSectionTreesSdo)section;
                    break;

                case UserDetailPageSectionKeySdo.LastSharedPosts:
                    SectionLastSharedPosts = (UserDetailPageSectionLastSharedPostsSdo)section;
                    break;

                case UserDetailPageSectionKeySdo.MiniDashboard:
                    SectionMiniDashboard = (UserDetailPageSectionMiniDashboard)section;
                    break;

                case UserDetailPageSectionKeySdo.MyMedias:
                    SectionMyMedias = (UserDetailPageSectionMyMediasSdo)section;
                    break;

                case UserDetailPageSectionKeySdo.MobileApp:
                    SectionMobileApp = (UserDetailPageSectionMobileAppSdo)section;
                    break;

                case UserDetailPageSectionKeySdo.Kudos:
                    SectionKudos = (UserDetailPageSectionKudosSdo)section;
                    break;

                case UserDetailPageSectionKeySdo.AdditionalInformation:
                    SectionAdditionalInformation = (UserDetailPageSectionAdditionalInformationSdo)section;
                    break;

                case UserDetailPageSectionKeySdo.Bonusly:
                    SectionBonusly = (UserDetailPageSectionBonuslySdo)section;
                    break;

                case UserDetailPageSectionKeySdo.Panopli:
                    SectionPanopli = (UserDetailPageSectionPanopliSdo)section;
                    break;

                // ScheduledShares and any other key without a case end up here. The key's name
                // goes into the exception message, so the failing key shows up in logs.
                default:
                    throw new System.Exception($"Unknown section {sectionKey}");
            }
        }
    }
}
