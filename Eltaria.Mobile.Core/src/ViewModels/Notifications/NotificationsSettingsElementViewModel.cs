/*
 * Shows the detail page for a single settings group passed in through navigation. PrepareImpl
 * stores the group from the Navigation parameter, and InitializeLogic then puts it, expanded, as
 * the only entry of SettingsGroups. When the group's first item is a mail setting, the page
 * switches to its email variant and shows the group's opt-in explanation decoded from HTML.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL;
using Eltaria.DataObject;
using Eltaria.DataObject.Notification;
using Eltaria.DataObject.WebAPI.ApiRequests.Notification;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Enums;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Utils.Constants;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Notifications
{
    public class NotificationsSettingsElementViewModel : BaseViewModel<NotificationsSettingsElementViewModel.Navigation>
    {
        private SocObservableCollection<SettingGroupViewModel> _settingsGroup;
        private bool _isEmailSettings;
        private string _mailPreferenceExplanation;

        private SettingGroupViewModel _settingGroupViewModelSelected;

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public SocObservableCollection<SettingGroupViewModel> SettingsGroups
        {
            get => _settingsGroup;
            set => SetProperty(ref _settingsGroup, value);
        }

        public bool IsEmailSettings
        {
            get => _isEmailSettings;
            set => SetProperty(ref _isEmailSettings, value);
        }

        public string MailPreferenceExplanation
        {
            get => _mailPreferenceExplanation;
            set => SetProperty(ref _mailPreferenceExplanation, value);
        }

        protected override void PrepareImpl(Navigation parameter)
        {
            // A null parameter leaves no selected group, so initialization ends with an empty
            // collection.
            _settingGroupViewModelSelected = parameter?.SettingGroupVMSelected;
        }

        private Task InitializeLogic()
        {
            try
            {
                // A new collection and a reset email flag are created on every initialization, so
                // nothing from an earlier run remains.
                SettingsGroups = new SocObservableCollection<SettingGroupViewModel>();
                IsEmailSettings = false;


               

                if (_settingGroupViewModelSelected != null)
                {
                    // The group is expanded so that the items of the single shown group are
                    // visible.
                    _settingGroupViewModelSelected.IsExpanded = true;
                    SettingsGroups.Add(_settingGroupViewModelSelected);
                    // Only the first item decides the email layout. An empty group yields null
                    // from FirstOrDefault and stays non-email.
                    if (_settingGroupViewModelSelected.Items.FirstOrDefault() is SettingMailItemViewModel)
                    {
                        MailPreferenceExplanation = _settingGroupViewModelSelected?.ExplanationOptIn.DecodeHtml();
                        IsEmailSettings = true;
                    }
                   
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, and the method still returns a completed
                // task.
                AppLogger.Instance.TrackException(e);
            }

            // All the work is synchronous, so an already completed task is returned.
            return Task.CompletedTask;
        }

        public class Navigation
        {
            /// <summary>
            /// The group chosen on the previous screen. The same instance is shown here, and its
            /// IsExpanded is set on it.
            /// </summary>
            public SettingGroupViewModel SettingGroupVMSelected { get; set; }

            public Navigation(SettingGroupViewModel settingGroupVMSelected)
            {
                SettingGroupVMSelected = settingGroupVMSelected;
            }
        }
    }
}
