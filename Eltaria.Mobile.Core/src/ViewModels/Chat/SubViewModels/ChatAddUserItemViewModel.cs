/*
 * Backs one member row in the list for adding people to a chat, holding the member, its avatar
 * sub-view-model, a formatted registration label and a mutable selection state. The constructor
 * marks the row selected when the member's Id is among the given ids. DoSelect toggles the
 * selection and reports it to the parent ChatAddUsersViewModel, which receives AddParticipant or
 * RemoveParticipant; when the parent's CanAddUsers is false, the toggle is reverted. SetIsEnabled
 * is driven from outside and can lock unselected rows. Because State is changed in place, every
 * change raises PropertyChanged for State explicitly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.Common.Services;
using EltariaLocalResx = Eltaria.Mobile.EmbeddedResources.MembersStrings;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    public class ChatAddUserItemViewModel : MvxViewModel
    {
        #region [ --------------- COMMANDS --------------- ]

        /// <summary>
        /// A new command object is built on every read of this property.
        /// </summary>
        public IMvxAsyncCommand GoToPublicProfile
        {
            get
            {
                return new MvxAsyncCommand(() => DoGoToPublicProfile());
            }
        }

        /// <summary>
        /// A new command object is built on every read; the avatar tap reaches the same DoSelect
        /// through the callback passed in the constructor.
        /// </summary>
        public IMvxAsyncCommand SelectCommand
        {
            get
            {
                return new MvxAsyncCommand(() => DoSelect());
            }
        }

        #endregion

        #region [ --------------- VARIABLES --------------- ]

        private ChatAddUsersViewModel _parent;
        private SelectionState _state;
        private MemberSdo _member;
        private bool? _isAdmin;
        private UserImageViewModel _userImageViewModel;
        private string _registrationDateLabel;
        private DateTime _registrationDate;
        private string _deactivationDateLabel;
        private string _lastActivityDateLabel;
        private bool _isCurrentUserAdmin;

        #endregion

        /// <summary>
        /// Plain class with no change notification of its own, so bindings see changes to its flags
        /// only through the explicit RaisePropertyChanged(() =&gt; State) calls in this class.
        /// </summary>
        public class SelectionState
        {
            public bool IsSelected { get; set; }

            public bool IsEnabled { get; set; }
        }

        #region [ --------------- CONSTRUCTOR --------------- ]

        public ChatAddUserItemViewModel(ChatAddUsersViewModel parent, MemberSdo member, IEnumerable<Guid> selectedUserIds)
        {
            Parent = parent;

            Member = member;
            // The avatar's tap callback is DoSelect, so tapping the picture toggles selection
            // exactly like SelectCommand, including the disabled check.
            UserImageViewModel = new UserImageViewModel(member.Id, true, () => DoSelect(), false);
            // Converted to local time first, so the label below shows the device-local day.
            RegistrationDate = member.RegistrationDate.ToLocalTime();
            // "M" gives the culture's month-day pattern and "yyyy" the year, so in en-US a date of
            // 3 March 2021 yields "<label> March 3, 2021".
            RegistrationDateLabel = $"{EltariaLocalResx.TxtRegisteredOnLabel} {RegistrationDate.ToString("M", CultureInfo.CurrentUICulture)}, {RegistrationDate.ToString("yyyy", CultureInfo.CurrentUICulture)}";
            IsCurrentUserAdmin = EltariaApp.Instance.CurrentUserProfile.IsAdmin;

            // Membership in the pre-selected ids decides only the initial IsSelected; both
            // branches start enabled, and SetIsEnabled may disable the row later.
            if (!selectedUserIds.Safe().Contains(member.Id))
            {
                State = new SelectionState
                {
                    IsSelected = false,
                    IsEnabled = true
                };
            }
            else
            {
                State = new SelectionState
                {
                    IsSelected = true,
                    IsEnabled = true
                };
            }
        }

        #endregion

        #region [ --------------- BINDINGS --------------- ]

        /// <summary>
        /// Last name first, as "Lastname Firstname"; an empty string when no member is set.
        /// </summary>
        public string Fullname
        {
            get
            {
                if (Member == null) return string.Empty;

                return $"{Member.Lastname} {Member.Firstname}";
            }
        }

        /// <summary>
        /// First name first with the last name wrapped in bold markup, as "Firstname
        /// &lt;b&gt;Lastname&lt;/b&gt;".
        /// </summary>
        public string FullnameFormatted
        {
            get
            {
                if (Member != null)
                {
                    return $"{Member.Firstname} <b>{Member.Lastname}</b>";
                }

                return string.Empty;
            }
        }

        #endregion

        #region [ --------------- PROPERTIES --------------- ]

        public ChatAddUsersViewModel Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                SetProperty(ref _parent, value);
            }
        }

        public SelectionState State
        {
            get
            {
                return _state;
            }
            set
            {
                SetProperty(ref _state, value);
            }
        }

        public MemberSdo Member
        {
            get
            {
                return _member;
            }
            set
            {
                // Fullname and FullnameFormatted are computed from Member, so they are notified
                // here after the change.
                SetProperty(ref _member, value);
                RaisePropertyChanged(() => Fullname);
                RaisePropertyChanged(() => FullnameFormatted);
            }
        }

        public bool? IsAdmin
        {
            get
            {
                return _isAdmin;
            }
            set
            {
                SetProperty(ref _isAdmin, value);
            }
        }

        public UserImageViewModel UserImageViewModel
        {
            get
            {
                return _userImageViewModel;
            }
            set
            {
                SetProperty(ref _userImageViewModel, value);
            }
        }

        public string RegistrationDateLabel
        {
            get
            {
                return _registrationDateLabel;
            }
            set
            {
                SetProperty(ref _registrationDateLabel, value);
            }
        }

        public DateTime RegistrationDate
        {
            get
            {
                return _registrationDate;
            }
            set
            {
                SetProperty(ref _registrationDate, value);
            }
        }

        public string DeactivationDateLabel
        {
            get
            {
                return _deactivationDateLabel;
            }
            set
            {
                SetProperty(ref _deactivationDateLabel, value);
            }
        }

        public string LastActivityDateLabel
        {
            get
            {
                return _lastActivityDateLabel;
            }
            set
            {
                SetProperty(ref _lastActivityDateLabel, value);
            }
        }

        public bool IsCurrentUserAdmin
        {
            get
            {
                return _isCurrentUserAdmin;
            }
            set
            {
                SetProperty(ref _isCurrentUserAdmin, value);
            }
        }

        #endregion

        /// <summary>
        /// Only one combination disables the row: participantNumber above zero, isEncrypted true
        /// and the row not selected. For example, (true, 2) on an unselected row disables it, while
        /// (true, 0), (false, 5) or any selected row leave it enabled, so a selected row can always
        /// be deselected.
        /// </summary>
        public async Task SetIsEnabled(bool isEncrypted, int participantNumber)
        {
            if (participantNumber > 0)
            {
                if (isEncrypted)
                {
                    if (!State.IsSelected)
                    {
                        State.IsEnabled = false;
                    }
                    else
                    {
                        State.IsEnabled = true;
                    }
                }
                else
                {
                    State.IsEnabled = true;
                }
            }
            else
            {
                State.IsEnabled = true;
            }

            // State was changed in place, so SetProperty would not fire; the notification is
            // raised explicitly.
            await RaisePropertyChanged(() => State);
        }

        public Task DoGoToPublicProfile()
        {
            return UserProfileService.Instance.ShowUserProfile(Member.Id);
        }

        /// <summary>
        /// The selection is toggled and shown before the parent is consulted, then reverted if the
        /// parent refuses.
        /// </summary>
        public async Task DoSelect()
        {
            // Disabled rows ignore both SelectCommand and avatar taps.
            if (!State.IsEnabled)
            {
                return;
            }

            State.IsSelected = !State.IsSelected;
            await RaisePropertyChanged(() => State);

            if (State.IsSelected)
            {
                if (Parent.CanAddUsers)
                {
                    await Parent.AddParticipant(this);
                }
                else
                {
                    // The parent refused the addition, so the optimistic toggle is undone and a
                    // second notification restores the unselected display.
                    State.IsSelected = !State.IsSelected;
                    await RaisePropertyChanged(() => State);
                }
            }
            else
            {
                // Deselection is always forwarded to the parent, with no CanAddUsers check.
                await Parent.RemoveParticipant(this);
            }
        }
    }
}
