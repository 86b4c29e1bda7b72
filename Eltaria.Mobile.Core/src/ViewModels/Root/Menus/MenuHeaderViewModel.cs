/*
 * Holds what the side menu's header shows: the user's name, photo, company, position and points,
 * with labels. Flags decide whether points, rank and summary are displayed, and whether the admin
 * display and the companies menu are active. The properties that use SetProperty raise a change
 * notification when their value changes, so the header updates as they are set.
 */
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;

namespace Eltaria.Mobile.Core.ViewModels.Root.Menus
{
    /// <summary>
    /// The head of the side menu: the user's name, photo, company, rank and points. The admin
    /// display hides rank, points and summary.
    /// </summary>
    public class MenuHeaderViewModel : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields of the notifying properties below. Each field changes only through its
        /// property's SetProperty.
        /// </summary>
        private string _displayName;
        private string _companyName;
        private string _userPhotoUrl;
        /// <summary>
        /// Position and Points are numbers, each with its own label property for the text the
        /// header shows.
        /// </summary>
        private int _position;
        private string _positionLabel;
        private int _points;
        private string _pointsLabel;
        private bool _displayPoints;
        private bool _displayRank;
        private bool _displaySummary;
        private bool _isAdminDisplay;
        private bool _isCompaniesMenuVisible;

        /// <summary>
        /// Parent, UserImageViewModel and CanAccessUserDetail are plain auto-properties. Changing
        /// them raises no change notification, so bindings see a new value only when they read the
        /// property again.
        /// </summary>
        public MenuViewModel Parent { get; set; }

        public UserImageViewModel UserImageViewModel { get; set; }

        public bool CanAccessUserDetail { get; set; }

        public string DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }

        public string CompanyName
        {
            get => _companyName;
            set => SetProperty(ref _companyName, value);
        }

        public string UserPhotoUrl
        {
            get => _userPhotoUrl;
            set => SetProperty(ref _userPhotoUrl, value);
        }

        public int Position
        {
            get => _position;
            set => SetProperty(ref _position, value);
        }

        public string PositionLabel
        {
            get => _positionLabel;
            set => SetProperty(ref _positionLabel, value);
        }

        public int Points
        {
            get => _points;
            set => SetProperty(ref _points, value);
        }

        public string PointsLabel
        {
            get => _pointsLabel;
            set => SetProperty(ref _pointsLabel, value);
        }

        /// <summary>
        /// The display flags are independent values. Nothing in this class keeps them consistent
        /// with IsAdminDisplay; whoever fills the header sets them together.
        /// </summary>
        public bool DisplayPoints
        {
            get => _displayPoints;
            set => SetProperty(ref _displayPoints, value);
        }

        public bool DisplayRank
        {
            get => _displayRank;
            set => SetProperty(ref _displayRank, value);
        }

        public bool DisplaySummary
        {
            get => _displaySummary;
            set => SetProperty(ref _displaySummary, value);
        }

        public bool IsAdminDisplay
        {
            get => _isAdminDisplay;
            set => SetProperty(ref _isAdminDisplay, value);
        }

        public bool IsCompaniesMenuVisible
        {
            get => _isCompaniesMenuVisible;
            set => SetProperty(ref _isCompaniesMenuVisible, value);
        }
    }
}
