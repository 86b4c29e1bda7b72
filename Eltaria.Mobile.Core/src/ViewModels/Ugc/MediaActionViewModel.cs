using System.Windows.Input;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Ugc
{
    /// <summary>
    /// One entry of a media chooser: its label, the media type it stands for and the command run
    /// when it is clicked.
    /// </summary>
    public class MediaActionViewModel : MvxViewModel
    {
        private MediaType _mediaType;

        public MediaActionViewModel(ICommand command, string displayName)
        {
            ClickCommand = command;
            DisplayName = displayName;
        }

        public ICommand ClickCommand { get; }

        public string DisplayName { get; }

        public MediaType MediaType
        {
            get { return _mediaType; }
            protected set
            {
                _mediaType = value;
                RaisePropertyChanged(() => MediaType);
            }
        }
    }
}
