/*
 * A clickable text span that opens the profile screen for the user id given at construction when
 * it is tapped.
 */
using System;
using Android.Text.Style;
using Android.Views;
using MvvmCross;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.View;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public class UserDetailClickableSpan : ClickableSpan
    {
        private readonly Guid _userId;

        public UserDetailClickableSpan(Guid userId)
        {
            _userId = userId;
        }

        /// <summary>
        /// Because this is async void, OnClick returns at once and no caller observes the
        /// navigation task or its exceptions.
        /// </summary>
        public override async void OnClick(View widget)
        {
            await NavigationService.Instance.Navigate<NewUserProfileViewModel, NewUserProfileViewModel.Navigation>(new NewUserProfileViewModel.Navigation()
            {
                UserId = _userId
            });
        }
    }
}
