/*
 * Defines the row view models of a settings screen. An abstract base exposes a ToggleCommand that
 * runs each subclass's Toggle. Boolean, fingerprint, mail and toast items flip IsAllowed first and
 * then act on the new value. The boolean item passes it to a callback, and the fingerprint item
 * publishes it as a message. The mail and toast items write it back to their preference object and
 * send a single-entry update through ToastPreferenceService. Command and sub-group items only
 * invoke their delegate. SettingGroupViewModel collects items, either converted from toast or mail
 * preference groups or passed in directly, and always reports itself as expandable.
 */
using System.Threading.Tasks;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.EmbeddedResources;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;
using Eltaria.DataObject.ToastPreference;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.DataObject.Mail;
using System.Collections.Generic;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Notifications;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Engagement;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.ToastPreference;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Settings;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings
{
    public abstract class SettingBaseItemViewModel : MvxNotifyPropertyChanged
    {
        private SettingItemType _type;
        /// <summary>
        /// Each read of this property builds a new command that wraps the current instance's
        /// Toggle.
        /// </summary>
        public IMvxAsyncCommand ToggleCommand => new MvxAsyncCommand(Toggle);
        /// <summary>
        /// Set once by each subclass constructor to mark which kind of setting row this is.
        /// </summary>
        public SettingItemType Type { get => _type; set => SetProperty(ref _type, value); }

        /// <summary>
        /// Runs when ToggleCommand executes; the task it returns is what the command awaits.
        /// </summary>
        protected abstract Task Toggle();
        protected SettingBaseItemViewModel(SettingItemType type)
        {
            Type = type;
        }
    }

    /// <summary>
    ///     Represents a setting item that can be either present or not.
    /// </summary>
    public class SettingBooleanItemViewModel : SettingBaseItemViewModel
    {
        /// <summary>
        /// Receives the value IsAllowed holds after the flip.
        /// </summary>
        private readonly Func<bool, Task> _command;
        private string _label;
        private bool _isAllowed;

        #region Constructors

        public SettingBooleanItemViewModel(bool initialValue, string label, Func<bool, Task> command)
            : base(SettingItemType.BooleanSetting)
        {
            Label = label;
            IsAllowed = initialValue;
            _command = command;
        }

        #endregion

        public string Label { get => _label; set => SetProperty(ref _label, value); }

        public bool IsAllowed { get => _isAllowed; set => SetProperty(ref _isAllowed, value); }

        /// <summary>
        /// When IsAllowed is false, it becomes true and the callback gets true. Exceptions thrown
        /// before the callback returns its task are passed to ManageViewModelException, and a
        /// completed task is returned instead. The flipped value stays in place in that case. A
        /// fault inside the returned task is not caught here and reaches the awaiting command.
        /// </summary>
        protected override Task Toggle()
        {
            try
            {
                IsAllowed = !IsAllowed;
                return _command(IsAllowed);
            }
            catch (Exception ex)
            {
                this.ManageViewModelException(ex);
            }

            return Task.CompletedTask;
        }
    }

    public class SettingCommandItemViewModel : SettingBaseItemViewModel
    {
        private readonly Func<Task> _command;
        private string _label;
        /// <summary>
        /// Distinguishes a clear-cache row from other command rows; it is false unless the
        /// constructor is told otherwise.
        /// </summary>
        private bool _isClearCacheCommand;

        #region Constructors

        public SettingCommandItemViewModel(string label, Func<Task> command, bool isClearCache = false)
            : base(SettingItemType.CommandSetting)
        {
            Label = label;
            _command = command;
            IsClearCacheCommand = isClearCache;
        }

        #endregion

        public string Label { get => _label; set => SetProperty(ref _label, value); }

        public bool IsClearCacheCommand { get => _isClearCacheCommand; set => SetProperty(ref _isClearCacheCommand, value); }

        /// <summary>
        /// No exception handling here, so anything the delegate throws or faults with goes straight
        /// to ToggleCommand.
        /// </summary>
        protected override Task Toggle()
        {
            return _command();
        }
    }

    public class SettingFingerprintItemViewModel : SettingBaseItemViewModel
    {
        private string _label;
        private bool _isAllowed;

        #region Constructors

        /// <summary>
        /// The initial state comes from the stored biometrics preference and the label from
        /// embedded resources.
        /// </summary>
        public SettingFingerprintItemViewModel()
            : base(SettingItemType.FingerprintSetting)
        {
            Label = EmbeddedResources.Biometrics.TxtFingerprintSettingLabel;
            IsAllowed = PreferencesService.Instance.EnableBiometrics;
        }

        #endregion

        public string Label { get => _label; set => SetProperty(ref _label, value); }

        public bool IsAllowed { get => _isAllowed; set => SetProperty(ref _isAllowed, value); }

        /// <summary>
        /// Only IsAllowed and a published ToggleFingerprintMessage carrying the new value come out
        /// of this method; it does not write PreferencesService itself.
        /// </summary>
        protected override Task Toggle()
        {
            try
            {
                IsAllowed = !IsAllowed;
                EltariaMvxMessenger.Instance.Publish(new ToggleFingerprintMessage(this, IsAllowed));
            }
            catch (Exception ex)
            {
                this.ManageViewModelException(ex);
            }

            return Task.CompletedTask;
        }

    }

    /// <summary>
    ///     Represents a setting item, which will group a set of setting sub items.
    /// </summary>
    public class SettingGroupViewModel : MvxNotifyPropertyChanged, IExpandableItem
    {
        #region Fields

        private string _title;
        private string _explanationOptIn;
        private MvxObservableCollection<SettingBaseItemViewModel> _items;
        private bool _isExpanded;

        #endregion

        #region Constructors

        /// <summary>
        /// Takes Title from the group's Text, converts its preferences into item view models, and
        /// starts collapsed.
        /// </summary>
        public SettingGroupViewModel(ToastPreferenceGroupSdo toastPreferenceGroup)
        {
            Title = toastPreferenceGroup.Text;
            Items = new MvxObservableCollection<SettingBaseItemViewModel>(toastPreferenceGroup.Preferences.Safe().ToItemViewModels());
            IsExpanded = false;
        }

        /// <summary>
        /// Puts the group's Text into ExplanationOptIn instead of Title, so Title stays null for
        /// mail groups.
        /// </summary>
        public SettingGroupViewModel(MailPreferenceGroupSdo mailPreferenceGroup)
        {
            Items = new MvxObservableCollection<SettingBaseItemViewModel>(mailPreferenceGroup.Preferences.Safe().ToItemViewModels());
            IsExpanded = false;
            ExplanationOptIn = mailPreferenceGroup.Text;
        }

        /// <summary>
        /// Copies the given items into a new observable collection; isExpanded defaults to
        /// collapsed.
        /// </summary>
        public SettingGroupViewModel(string label, IEnumerable<SettingBaseItemViewModel> items, bool isExpanded = false)
        {
            Title = label;
            Items = new MvxObservableCollection<SettingBaseItemViewModel>(items);
            IsExpanded = isExpanded;
        }

        #endregion

        /// <summary>
        /// Constant true for every group, whatever its items.
        /// </summary>
        public bool IsExpandable => true;

        public string Title { get => _title; set => SetProperty(ref _title, value); }

        public string ExplanationOptIn { get => _explanationOptIn; set => SetProperty(ref _explanationOptIn, value); }

        public MvxObservableCollection<SettingBaseItemViewModel> Items { get => _items; set => SetProperty(ref _items, value); }

        public bool IsExpanded { get => _isExpanded; set => SetProperty(ref _isExpanded, value); }
    }
    /// <summary>
    ///     Represents a setting item that allows to enable or disable regarding a particular mail preference.
    /// </summary>
    public class SettingMailItemViewModel : SettingBaseItemViewModel
    {
        private MailPreferenceEntrySdo _mailPreference;
        private bool _isAllowed;

        #region Constructors

        /// <summary>
        /// Uses the same SettingItemType.ToastSetting as the toast item, so Type alone does not
        /// tell the two apart.
        /// </summary>
        public SettingMailItemViewModel(MailPreferenceEntrySdo mailPreference) : base(SettingItemType.ToastSetting)
        {
            // Must run before IsAllowed is set, because that setter writes to MailPreference.Value
            // and would throw on a null preference.
            MailPreference = mailPreference;
            IsAllowed = mailPreference.Value;
        }

        #endregion

        public MailPreferenceEntrySdo MailPreference { get => _mailPreference; set => SetProperty(ref _mailPreference, value); }

        public bool IsAllowed
        {
            get => _isAllowed;
            // Every set writes the value through to the preference entry, even when SetProperty
            // sees no change.
            set
            {
                SetProperty(ref _isAllowed, value);
                MailPreference.Value = value;
            }
        }

        /// <summary>
        /// Flips IsAllowed and sends a request holding only this entry. Exceptions are handed to
        /// ManageViewModelException, and a completed task is returned whatever the update call
        /// does.
        /// </summary>
        protected override Task Toggle()
        {
            try
            {
                IsAllowed = !IsAllowed;
                MailPreference.Value = IsAllowed;
                var request = new MailPreferenceUpdateRequest()
                {
                    Preferences = new List<MailPreferenceEntrySdo>()
                    {
                        MailPreference
                    }
                };
                ToastPreferenceService.Instance.UpdateMailPreference(request);
            }
            catch (Exception ex)
            {
                this.ManageViewModelException(ex);
            }

            return Task.CompletedTask;
        }
    }
    public class SettingSubGroupItemViewModel : SettingBaseItemViewModel
    {
        /// <summary>
        /// Called with this row's index when the row is toggled.
        /// </summary>
        private readonly Action<int> _command;
        private readonly int _index;
        private string _label;
        private string _stateLabel;

        #region Constructors

        public SettingSubGroupItemViewModel(string label, int index, Action<int> command, string stateLabel)
            : base(SettingItemType.SubGroupSetting)
        {
            _index = index;
            _command = command;
            Label = label;
            StateLabel = stateLabel;
        }

        #endregion

        public string Label { get => _label; set => SetProperty(ref _label, value); }

        public string StateLabel { get => _stateLabel; set => SetProperty(ref _stateLabel, value); }

        /// <summary>
        /// For a row built with index 2, toggling calls the command with 2.
        /// </summary>
        protected override Task Toggle()
        {
            _command(_index);
            return Task.CompletedTask;
        }
    }
    /// <summary>
    ///     Represents a setting item that allows to enable or disable regarding a particular toastPreference.
    /// </summary>
    public class SettingToastItemViewModel : SettingBaseItemViewModel
    {
        private ToastPreferenceSdo _toastPreference;
        private bool _isAllowed;

        #region Constructors

        /// <summary>
        /// IsAllowed is seeded from the preference's Value, so the preference is assigned first for
        /// the setter's write-back.
        /// </summary>
        public SettingToastItemViewModel(ToastPreferenceSdo toastPreference) : base(SettingItemType.ToastSetting)
        {
            ToastPreference = toastPreference;
            IsAllowed = toastPreference.Value;
        }

        #endregion

        public ToastPreferenceSdo ToastPreference { get => _toastPreference; set => SetProperty(ref _toastPreference, value); }

        public bool IsAllowed
        {
            get => _isAllowed;
            set
            {
                SetProperty(ref _isAllowed, value);
                ToastPreference.Value = value;
            }
        }

        /// <summary>
        /// Same flow as the mail item, but the single-entry request goes through
        /// ToastPreferenceService.Update.
        /// </summary>
        protected override Task Toggle()
        {
            try
            {
                IsAllowed = !IsAllowed;
                ToastPreference.Value = IsAllowed;
                var request = new ToastPreferenceUpdateRequest()
                {
                    Preferences = new List<ToastPreferenceSdo>()
                    {
                        ToastPreference
                    }
                };
                ToastPreferenceService.Instance.Update(request);
            }
            catch (Exception ex)
            {
                this.ManageViewModelException(ex);
            }

            return Task.CompletedTask;
        }
    }
}
