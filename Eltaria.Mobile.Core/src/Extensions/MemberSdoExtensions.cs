/*
 * Maps directory member data objects to the view models used by the members list, the admin
 * members screen, and chat's add-user and share-user lists. Each list method calls Select
 * directly, so the source sequence must be non-null. Each one returns a materialized list built
 * from its single-item counterpart.
 */
using System;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.User;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminMembers;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Kudos;
using Eltaria.Mobile.Core.ViewModels.Members;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class MemberSdoExtensions
    {
        /// <summary>
        /// The same fieldSettings list is handed to every member view model, so they all see one
        /// shared settings instance.
        /// </summary>
        public static IEnumerable<MemberItemViewModel> ToViewModels(this IEnumerable<MemberSdo> members, List<UserDirectoryFieldSettingsSdo> fieldSettings)
        {
            return members.Select(m => m.ToViewModel(fieldSettings)).ToList();
        }

        public static MemberItemViewModel ToViewModel(this MemberSdo member, List<UserDirectoryFieldSettingsSdo> fieldSettings)
        {
            return new MemberItemViewModel(member, fieldSettings);
        }

        public static IEnumerable<AdminMemberItemViewModel> ToAdminViewModels(this IEnumerable<EntityActionsWrapper<MemberSdo>> members)
        {
            // Uses the method group ToAdminViewModel; each wrapper carries a member together with
            // its permitted actions into the admin view model.
            return members.Select(ToAdminViewModel).ToList();
        }

        public static AdminMemberItemViewModel ToAdminViewModel(this EntityActionsWrapper<MemberSdo> member)
        {
            return new AdminMemberItemViewModel(member);
        }

        public static IEnumerable<ChatAddUserItemViewModel> ToChatAddUserItemViewModels(this IEnumerable<MemberSdo> members, ChatAddUsersViewModel parent, IEnumerable<Guid> selectedUserIds)
        {
            // The same selectedUserIds sequence is passed to every item. If it is a lazy query,
            // each item that enumerates it evaluates it again.
            return members.Select(m => m.ToChatAddUserItemViewModel(parent, selectedUserIds)).ToList();
        }

        public static ChatAddUserItemViewModel ToChatAddUserItemViewModel(this MemberSdo member, ChatAddUsersViewModel parent, IEnumerable<Guid> selectedUserIds)
        {
            return new ChatAddUserItemViewModel(parent, member, selectedUserIds);
        }

        public static IEnumerable<ChatShareUserItemViewModel> ToChatShareUserItemViewModels(this IEnumerable<MemberSdo> members, bool canSend = true)
        {
            // canSend defaults to true and applies the same value to every member in the list.
            return members.Select(m => m.ToChatShareUserItemViewModel(canSend)).ToList();
        }

        public static ChatShareUserItemViewModel ToChatShareUserItemViewModel(this MemberSdo member, bool canSend = true)
        {
            return new ChatShareUserItemViewModel(member, canSend);
        }
    }
}
