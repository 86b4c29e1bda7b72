using System.ComponentModel;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;

namespace Eltaria.Mobile.Core.ViewModels.Notifications
{
    /// <summary>
    /// Quiet hours, quiet days and timed do-not-disturb on one screen: the do-not-disturb part is
    /// the DND screen's own (durations, save), the quiet hours and days switches are those of the
    /// quiet hours screen, loaded and saved by it.
    /// </summary>
    public class NotificationsSettingsDetailViewModel : NotificationsSettingsDNDViewModel
    {
        private SocObservableCollection<SettingGroupViewModel> _settingsGroups = new SocObservableCollection<SettingGroupViewModel>();

        public NotificationsSettingsDetailViewModel()
        {
            Quiet = new NotificationsSettingsQuietViewModel();
            Quiet.PropertyChanged += QuietPropertyChanged;
        }

        public NotificationsSettingsQuietViewModel Quiet { get; }

        public SocObservableCollection<SettingGroupViewModel> SettingsGroups
        {
            get => _settingsGroups;
            set => SetProperty(ref _settingsGroups, value);
        }

        public bool AreQuietHoursEnabled
        {
            get => Quiet.AreQuietHoursEnabled;
            set => Quiet.AreQuietHoursEnabled = value;
        }

        public bool AreQuietDaysEnabled
        {
            get => Quiet.AreQuietDaysEnabled;
            set => Quiet.AreQuietDaysEnabled = value;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await Quiet.Initialize();
        }

        private void QuietPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(AreQuietHoursEnabled) || e.PropertyName == nameof(AreQuietDaysEnabled))
            {
                RaisePropertyChanged(e.PropertyName);
            }
        }
    }
}
