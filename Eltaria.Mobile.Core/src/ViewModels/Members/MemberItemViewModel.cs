/*
 * Builds the display state for one member entry in a members list. The constructor does all the
 * work at once: it formats labels from a MemberSdo, reads app-wide chat and admin settings, and
 * uses the optional directory field settings to decide which profile fields are visible. Those
 * settings only ever switch a field on. Each property raises change notifications through
 * MvvmCross SetProperty. The two commands open the member's public profile, or create a chat room
 * with the member and then navigate to it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Global = Eltaria.DataObject.Globalization;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Chat.Enums;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.DataObject.User.Profile;
using Eltaria.DataObject.User;
using Eltaria.DataObject.UserGroup;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.EmbeddedResources;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.Services.Chat;

namespace Eltaria.Mobile.Core.ViewModels.Members
{
    /// <summary>
    /// Selection state comes from ISelectableViewModel; every other property is filled once by the
    /// constructor and is not recomputed if Member is later replaced.
    /// </summary>
    public class MemberItemViewModel : MvxNotifyPropertyChanged, ISelectableViewModel
    {
        #region Delegate commands

        /// <summary>
        /// Both getters build a new MvxAsyncCommand on each read, each wrapping the matching
        /// private method.
        /// </summary>
        public IMvxAsyncCommand GoToPublicProfile => new MvxAsyncCommand(DoGoToPublicProfile);
        public IMvxAsyncCommand SendChatMessageCommand => new MvxAsyncCommand(DoSendChatMessage);

        #endregion

        #region Attributes

        private bool _isSelected;

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        private bool _isSelecting;

        public bool IsSelecting
        {
            get => _isSelecting;
            set => SetProperty(ref _isSelecting, value);
        }

        /// <summary>
        /// Stays null when the constructor receives a null member, because the early return skips
        /// every assignment.
        /// </summary>
        private MemberSdo? _member;

        public MemberSdo? Member
        {
            get => _member;
            set => SetProperty(ref _member, value);
        }

        private bool? _isDisabled;

        public bool? IsDisabled
        {
            get => _isDisabled;
            set => SetProperty(ref _isDisabled, value);
        }

        private bool? _isAdmin;

        public bool? IsAdmin
        {
            get => _isAdmin;
            set => SetProperty(ref _isAdmin, value);
        }

        private UserImageViewModel? _userImageViewModel;

        public UserImageViewModel? UserImageViewModel
        {
            get => _userImageViewModel;
            set => SetProperty(ref _userImageViewModel, value);
        }

        private string? _registrationDateLabel;

        public String? RegistrationDateLabel
        {
            get => _registrationDateLabel;
            set => SetProperty(ref _registrationDateLabel, value);
        }

        private String? _rankLabel;

        public String? RankLabel
        {
            get => _rankLabel;
            set => SetProperty(ref _rankLabel, value);
        }

        private String? _pointsLabel;

        public String? PointsLabel
        {
            get => _pointsLabel;
            set => SetProperty(ref _pointsLabel, value);
        }

        private String? _groupsLabel;

        public String? GroupsLabel
        {
            get => _groupsLabel;
            set => SetProperty(ref _groupsLabel, value);
        }

        private String? _treesLabel;

        public String? TreesLabel
        {
            get => _treesLabel;
            set => SetProperty(ref _treesLabel, value);
        }

        private String? _languagesLabel;

        public String? LanguagesLabel
        {
            get => _languagesLabel;
            set => SetProperty(ref _languagesLabel, value);
        }

        /// <summary>
        /// Holds the registration time already converted to local time, so the label and any
        /// binding show the device-local day.
        /// </summary>
        private DateTime _registrationDate;

        public DateTime RegistrationDate
        {
            get => _registrationDate;
            set => SetProperty(ref _registrationDate, value);
        }

        private string? _deactivationDateLabel;

        public string? DeactivationDateLabel
        {
            get => _deactivationDateLabel;
            set => SetProperty(ref _deactivationDateLabel, value);
        }

        private string? _lastActivityDateLabel;

        public String? LastActivityDateLabel
        {
            get => _lastActivityDateLabel;
            set => SetProperty(ref _lastActivityDateLabel, value);
        }

        /// <summary>
        /// Copied from the current user's profile at construction and not refreshed afterwards.
        /// </summary>
        private bool _isCurrentUserAdmin;

        public bool IsCurrentUserAdmin
        {
            get => _isCurrentUserAdmin;
            set => SetProperty(ref _isCurrentUserAdmin, value);
        }

        /// <summary>
        /// True only when chat and private chat are both enabled for the company and the member is
        /// not the signed-in user.
        /// </summary>
        private bool _shouldDisplaySendChatMessage;

        public bool ShouldDisplaySendChatMessage
        {
            get => _shouldDisplaySendChatMessage;
            set => SetProperty(ref _shouldDisplaySendChatMessage, value);
        }

        private bool _shouldDisplayMail;

        public bool ShouldDisplayMail
        {
            get => _shouldDisplayMail;
            set => SetProperty(ref _shouldDisplayMail, value);
        }

        private bool _shouldDisplayRanking;

        public bool ShouldDisplayRanking
        {
            get => _shouldDisplayRanking;
            set => SetProperty(ref _shouldDisplayRanking, value);
        }

        private bool _shouldDisplayLanguage;

        public bool ShouldDisplayLanguage
        {
            get => _shouldDisplayLanguage;
            set => SetProperty(ref _shouldDisplayLanguage, value);
        }

        private bool _shouldDisplayCountry;

        public bool ShouldDisplayCountry
        {
            get => _shouldDisplayCountry;
            set => SetProperty(ref _shouldDisplayCountry, value);
        }

        private bool _shouldDisplayMobile;

        public bool ShouldDisplayMobile
        {
            get => _shouldDisplayMobile;
            set => SetProperty(ref _shouldDisplayMobile, value);
        }

        private bool _shouldDisplayRegistrationDate;

        public bool ShouldDisplayRegistrationDate
        {
            get => _shouldDisplayRegistrationDate;
            set => SetProperty(ref _shouldDisplayRegistrationDate, value);
        }

        private bool _shouldDisplayPoints;

        public bool ShouldDisplayPoints
        {
            get => _shouldDisplayPoints;
            set => SetProperty(ref _shouldDisplayPoints, value);
        }

        private bool _shouldDisplayTrees;

        public bool ShouldDisplayTrees
        {
            get => _shouldDisplayTrees;
            set => SetProperty(ref _shouldDisplayTrees, value);
        }

        private bool _shouldDisplayJob;

        public bool ShouldDisplayJob
        {
            get => _shouldDisplayJob;
            set => SetProperty(ref _shouldDisplayJob, value);
        }

        private bool _shouldDisplayWebsite;

        public bool ShouldDisplayWebsite
        {
            get => _shouldDisplayWebsite;
            set => SetProperty(ref _shouldDisplayWebsite, value);
        }

        private bool _shouldDisplayGroups;

        public bool ShouldDisplayGroups
        {
            get => _shouldDisplayGroups;
            set => SetProperty(ref _shouldDisplayGroups, value);
        }

        /// <summary>
        /// The explicit inequality check only skips the SetProperty call when the value is
        /// unchanged; SetProperty itself also raises no notification for an equal value.
        /// </summary>
        private string? _hiringDate;

        public string? HiringDate
        {
            get => _hiringDate;
            set
            {
                if (_hiringDate != value)
                {
                    SetProperty(ref _hiringDate, value);
                }
            }
        }

        private string? _birthDate;

        public string? BirthDate
        {
            get => _birthDate;
            set
            {
                if (_birthDate != value)
                {
                    SetProperty(ref _birthDate, value);
                }
            }
        }

        private bool _shouldDisplayBirthDate;

        public bool ShouldDisplayBirthDate
        {
            get => _shouldDisplayBirthDate;
            set => SetProperty(ref _shouldDisplayBirthDate, value);
        }

        private bool _shouldDisplayHiringDate;

        public bool ShouldDisplayHiringDate
        {
            get => _shouldDisplayHiringDate;
            set => SetProperty(ref _shouldDisplayHiringDate, value);
        }

        private bool _shouldDisplayPronoun;

        public bool ShouldDisplayPronoun
        {
            get => _shouldDisplayPronoun;
            set => SetProperty(ref _shouldDisplayPronoun, value);
        }

        #endregion
        #region Constructor

        /// <summary>
        /// When fieldSettings is null, every ShouldDisplay flag except ShouldDisplaySendChatMessage
        /// stays false and GroupsLabel stays empty, so only the labels and the chat flag are
        /// filled.
        /// </summary>
        public MemberItemViewModel(MemberSdo? member, List<UserDirectoryFieldSettingsSdo> fieldSettings = null)
        {
            // A null member leaves the item with default values: null labels, false flags and no
            // image view model.
            if (member == null)
            {
                return;
            }

            Member = member;

            UserImageViewModel = new UserImageViewModel(member.Id);

            // DateTime.ToLocalTime treats a value of unspecified kind as UTC, so the stored value
            // is expected to be UTC.
            RegistrationDate = member.RegistrationDate.ToLocalTime();
            // The "M" format gives the culture's month-and-day pattern, and "yyyy" is appended
            // after a comma. The result is the localized prefix, then month and day, then the
            // four-digit year.
            RegistrationDateLabel = $"{MembersStrings.TxtRegisteredOnLabel} {RegistrationDate.ToString("M", CultureInfo.CurrentUICulture)}, {RegistrationDate.ToString("yyyy", CultureInfo.CurrentUICulture)}";
            // Reads shared app state, so EltariaApp.Instance must already hold a current user
            // profile and company parameters before any item is built.
            IsCurrentUserAdmin = EltariaApp.Instance.CurrentUserProfile.IsAdmin;

            ShouldDisplaySendChatMessage = EltariaApp.Instance.CurrentCompanyParameters.IsChatEnabled &&
                                           EltariaApp.Instance.CurrentCompanyParameters.IsPrivateChatEnabled &&
                                           EltariaApp.Instance.CurrentUserProfile.User.Id != member.Id;

            RankLabel = MenuStrings.TxtMenuHeaderRankLabel + " " + Member.Ranking;
            // The singular or plural word is chosen by exact count. Points 1 gives the singular
            // word plus " 1"; Points 0 or 5 gives the plural word plus the number.
            PointsLabel = (Member.Points == 1 ? MenuStrings.TxtMenuHeaderPoint : MenuStrings.TxtMenuHeaderPoints) + " " + Member.Points;
            GroupsLabel = string.Empty;
            // When the date check fails the string is empty, and the later IsNullOrWhiteSpace
            // tests use that to hide the birth and hiring fields.
            HiringDate = Member.HiringDate.IsNotNullOrDefault() ? Member.HiringDate?.ToLongDateString() : string.Empty;
            BirthDate = Member.Birthday.IsNotNullOrDefault() ? Member.Birthday?.ToLongDateString() : string.Empty;

            // Only language formatting is guarded. A null Languages sequence, or a code
            // CultureInfo rejects, is logged. Names appended before the failure stay in
            // LanguagesLabel, and the constructor goes on to the trees label and the visibility
            // flags.
            try
            {
                // Languages exist only on UserMemberSdo. For other member types LanguagesLabel
                // stays null.
                var user = Member as UserMemberSdo;
                if (user != null)
                {
                    LanguagesLabel = string.Empty;
                    foreach (var language in user.Languages)
                    {
                        // The item's position decides whether a separator follows. For ["fr",
                        // "de"], index 0 is below the last index 1, so the result is the French
                        // display name, then ", ", then the German display name, with no trailing
                        // comma.
                        var languageIndex = user.Languages.ToList().IndexOf(language);
                        // new CultureInfo throws CultureNotFoundException for a name it does not
                        // recognize. DisplayName is shown in the UI language of the framework.
                        var cultureUI = new CultureInfo(language);
                        LanguagesLabel += cultureUI.DisplayName;
                        if (languageIndex < user.Languages.Count() - 1)
                        {
                            LanguagesLabel += ", ";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            // The number comes first here, unlike the points label. Trees 1 gives "1 " plus the
            // singular label; any other count, including 0, uses the plural label.
            TreesLabel = Member.Trees + " " +
                              (Member.Trees == 1
                                  ? ForestStrings.TxtMyTreesHeaderPlantedTreesLabel
                                  : ForestStrings.TxtMyTreesHeaderPlantedTreesPluralLabel);

            // A field is visible only if the settings contain an entry for it. Most fields also
            // need a non-empty value or a positive count.
            if (fieldSettings != null)
            {
                ShouldDisplayMail = fieldSettings.Any(f => f.Field == UserProfileFieldsSdo.MailAddress)
                                    && !string.IsNullOrWhiteSpace(Member.Email);

                ShouldDisplayRanking = fieldSettings.Any(f => f.Field == UserProfileFieldsSdo.Ranking)
                                       && Member.Ranking > 0;

                // Languages and registration date depend only on the setting, so they can show
                // while LanguagesLabel is empty or null.
                ShouldDisplayLanguage = fieldSettings.Any(f => f.Field == UserProfileFieldsSdo.Languages);

                ShouldDisplayCountry = fieldSettings.Any(f => f.Field == UserProfileFieldsSdo.Country)
                                       && !string.IsNullOrWhiteSpace(Member.Country);

                ShouldDisplayMobile = fieldSettings.Any(f => f.Field == UserProfileFieldsSdo.Mobile)
                                      && !string.IsNullOrWhiteSpace(Member.PhoneNumber);

                ShouldDisplayRegistrationDate = fieldSettings.Any(f => f.Field == UserProfileFieldsSdo.RegistrationDate);

                ShouldDisplayPoints = fieldSettings.Any(f => f.Field == UserProfileFieldsSdo.Points)
                                      && Member.Points > 0;

                ShouldDisplayTrees = fieldSettings.Any(f => f.Field == UserProfileFieldsSdo.Tree)
                                     && Member.Trees > 0;

                ShouldDisplayJob = fieldSettings.Any(f => f.Field == UserProfileFieldsSdo.JobTitle)
                                   && !string.IsNullOrWhiteSpace(Member.JobTitle);

                ShouldDisplayWebsite = fieldSettings.Any(f => f.Field == UserProfileFieldsSdo.WebsiteUrl)
                                       && !string.IsNullOrWhiteSpace(Member.WebsiteUrl);

                // These two check the formatted strings rather than the raw dates, so a date that
                // failed the earlier check stays hidden even when the setting is present.
                ShouldDisplayBirthDate = fieldSettings.Any(f => f.Field == UserProfileFieldsSdo.Birthday)
                                         && !string.IsNullOrWhiteSpace(BirthDate);

                ShouldDisplayHiringDate = fieldSettings.Any(f => f.Field == UserProfileFieldsSdo.HiringDate)
                                          && !string.IsNullOrWhiteSpace(HiringDate);

                // Pronouns ignore the field settings and depend only on having text, but this flag
                // is still set only when fieldSettings is non-null.
                ShouldDisplayPronoun = !string.IsNullOrWhiteSpace(Member.Pronouns);

                // ShouldDisplayGroups is assigned only inside this branch; otherwise it keeps its
                // false default.
                if (fieldSettings.Any(f => f.Field == UserProfileFieldsSdo.SegmentationGroups) && Member.Groups.Safe().Any())
                {
                    var groupTmp = new List<UserGroupForSelectorSdo>();

                    // Each segmentation setting names a top-level group through GrpId. The label
                    // therefore follows the order of the settings, not the member's own group
                    // order.
                    foreach (var groupField in fieldSettings.Where(f => f.Field == UserProfileFieldsSdo.SegmentationGroups))
                    {
                        // Only the first member group whose TopId matches is taken. Settings with
                        // no matching group add nothing.
                        var group = Member.Groups.Safe().FirstOrDefault(g => g.TopId == groupField.GrpId);
                        if (group != null)
                        {
                            groupTmp.Add(group);
                        }
                    }

                    // The flag can still be false when segmentation settings exist but none match.
                    // Example: settings with GrpIds A and B, where the member only has a group
                    // under A, give true and a label with just that group's name.
                    ShouldDisplayGroups = groupTmp.Any();

                    // Joined with ", " by the same last-index test as the languages label,
                    // appended to the empty string set earlier.
                    foreach (var group in groupTmp)
                    {
                        var groupIndex = groupTmp.IndexOf(group);

                        GroupsLabel += group.Name;
                        if (groupIndex < groupTmp.Count - 1)
                        {
                            GroupsLabel += ", ";
                        }
                    }
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Has no exception handling, so failures from ShowUserProfile reach the async command.
        /// </summary>
        private async Task DoGoToPublicProfile()
        {
           await UserProfileService.Instance.ShowUserProfile(Member.Id);
        }
        
        private async Task DoSendChatMessage()
        {
            try
            {
                // A fresh acknowledgment Guid is made on every tap, and the only invited user is
                // this member.
                var request = new CreateRoomRequest()
                {
                    AcknowledgmentId = Guid.NewGuid(),
                    InvitedUserIds = new List<Guid>() { Member.Id }
                };

                // The room creation runs through Task.Run, keeping it off the calling thread, and
                // its result is awaited.
                var result = await Task.Run(() => ChatService.Instance.CreateRoom(request));

                // A null result ends the command silently, with no navigation.
                if (result != null)
                {
                    // The room's conversation type, name, ids, mute state, encryption type and
                    // other participant are passed to the chat screen, along with the type of
                    // MembersHubViewModel and the ChatRoom push group key.
                    await NavigationService.Instance.Navigate<ChatMessagesViewModel, ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>(
                        new ChatMessagesViewModel.Navigation(result.Room.ConversationType, result.Room.Name, PushGroupKeySdo.ChatRoom,
                                                             result.Room.Id, result.Room.MediaShortId,
                                                             result.Room.IsRoomMuted, typeof(MembersHubViewModel), encryptionType: result.Room.EncryptionType,
                                                             otherParticipantId: result.Room.OtherParticipantId));
                }
            }
            catch (Exception ex)
            {
                // Any failure in creating the room or navigating is only logged, so the user stays
                // on the current screen.
                AppLogger.Instance.TrackException(ex);
            }
        }

        #endregion
    }
}
