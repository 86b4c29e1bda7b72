/*
 * One member row in a share list, built from a MemberSdo. It exposes the name, admin flag and
 * avatar, plus the row's send state: CanSend, IsSendingMessage and MessageSent.
 */
using System;
using MvvmCross.Commands;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Common.Enums;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.Controls.Abstractions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Dialogs.Sheets;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    public class ChatShareUserItemViewModel : BaseViewModel
    {
        /// <summary>
        /// Fullname is derived as last name then first name, for example "Doe John". It has no
        /// backing field, so the Lastname and Firstname setters raise its change.
        /// </summary>
        public string Fullname => $"{Lastname} {Firstname}";
        private Guid _id;
        public Guid Id { get => _id; set => SetProperty(ref _id, value); }

        private string _lastname;
        public string Lastname
        {
            get => _lastname;
            set
            {
                // The Fullname notification is raised even when SetProperty finds the value
                // unchanged.
                SetProperty(ref _lastname, value);
                RaisePropertyChanged(() => Fullname);
            }
        }

        private string _firstname;
        public string Firstname
        {
            get => _firstname;
            set
            {
                SetProperty(ref _firstname, value);
                RaisePropertyChanged(() => Fullname);
            }
        }

        private bool _isAdmin;
        public bool IsAdmin { get => _isAdmin; set => SetProperty(ref _isAdmin, value); }

        private UserImageViewModel _userImageViewModel;
        public UserImageViewModel UserImageViewModel
        {
            get => _userImageViewModel;
            set => SetProperty(ref _userImageViewModel, value);
        }

        private bool _isSendingMessage;
        public bool IsSendingMessage { get => _isSendingMessage; set => SetProperty(ref _isSendingMessage, value); }

        private bool _messageSent;
        public bool MessageSent { get => _messageSent; set => SetProperty(ref _messageSent, value); }

        private bool _canSend;
        public bool CanSend { get => _canSend; set => SetProperty(ref _canSend, value); }

        public ChatShareUserItemViewModel(MemberSdo member, bool canSend = true)
        {
            Id = member.Id;
            UserImageViewModel = new UserImageViewModel(member.Id, true, null, false);
            Lastname = member.Lastname;
            Firstname = member.Firstname;
            IsAdmin = member.IsAdmin;
            // canSend defaults to true when the caller omits it.
            CanSend = canSend;
        }

        /// <summary>
        /// Leaves every field at its default: Id is Guid.Empty and both names are null, so Fullname
        /// is a single space.
        /// </summary>
        public ChatShareUserItemViewModel()
        {

        }
    }
}
