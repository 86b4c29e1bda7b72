/*
 * Builds a CompanyUserRegistrationInfoViewModel from registration info data, with one overload per
 * kind of parent screen: registration, profile view and profile edit. Each overload passes the
 * parent straight to the matching view model constructor, so the constructor that runs depends on
 * the static type of the parent argument.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.UserGroup;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.Edit;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.View;
using Eltaria.Mobile.Core.ViewModels.Pages;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class CompanyUserRegistrationInfoExtensions
    {
        /// <summary>
        /// The optional action is passed to the view model unchanged; it may be null, which is the
        /// default.
        /// </summary>
        public static CompanyUserRegistrationInfoViewModel ToViewModel(this CompanyUserRegistrationInfoSdo info,
                                                                       AccessRegisterViewModel parentViewModel,
                                                                       Action groupChangesAction = null)
        {
            return new CompanyUserRegistrationInfoViewModel(info,
                                                            parentViewModel,
                                                            groupChangesAction);
        }

        /// <summary>
        /// The profile-view overload takes no callback and passes only the info and its parent.
        /// </summary>
        public static CompanyUserRegistrationInfoViewModel ToViewModel(this CompanyUserRegistrationInfoSdo info,
                                                                       NewUserProfileViewModel parentViewModel)
        {
            return new CompanyUserRegistrationInfoViewModel(info, parentViewModel);
        }

        /// <summary>
        /// checkForChangesAction is forwarded as given and defaults to null.
        /// </summary>
        public static CompanyUserRegistrationInfoViewModel ToViewModel(this CompanyUserRegistrationInfoSdo info,
                                                                       NewUserEditProfileViewModel parentViewModel,
                                                                       Action checkForChangesAction = null)
        {
            return new CompanyUserRegistrationInfoViewModel(info, parentViewModel, checkForChangesAction);
        }
    }
}
