/*
 * Holds the image URL and claimed flag of a tree picture and raises change notifications for both,
 * so a bound view updates when TreeItemViewModel marks its tree as claimed.
 */
using Eltaria.DataObject.Forest;
using Eltaria.Mobile.Common;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Forest
{
    public class TreeImageViewModel : MvxNotifyPropertyChanged
    {
        public TreeImageViewModel(string imageUrl, bool isClaimed)
        {
            this.ImageUrl = imageUrl;

            this.IsClaimed = isClaimed;
        }

        bool _isClaimed;
        public bool IsClaimed
        {
            get
            {
                return _isClaimed;
            }

            set
            {
                SetProperty(ref _isClaimed, value);
            }
        }

        string _imageUrl;
        public string ImageUrl
        {
            get
            {
                return _imageUrl;
            }

            set
            {
                SetProperty(ref _imageUrl, value);
            }
        }
    }
}
