using System;
using Eltaria.DataObject.Media;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Kudos
{
    /// <summary>
    /// One badge type in a user's received list, with how many times it was received.
    /// </summary>
    public class KudosReceivedViewModel : BaseViewModel
    {
        private Guid _kudosId;
        private string _kudosName;
        private string _imageUrl;
        private int _numberReceived;

        public KudosReceivedViewModel(DataObject.Kudos.AggregatedUserKudosLightSdo kudos)
        {
            KudosId = kudos.Id;
            KudosName = kudos.Name;
            // "new" hides the base ImageUrl; this value is reached only through this type.
            ImageUrl = ImageCdnService.GetMediaUrlFromShortId(kudos.MediaShortCode, MediaSize.Small);
            // The count comes already aggregated per badge and is copied as given.
            NumberReceived = kudos.NumberReceived;
        }
        
        /// <summary>
        /// Gets or sets the value of KudosId
        /// </summary>
        public Guid KudosId
        {
            get => _kudosId;
            set => SetProperty(ref _kudosId, value);
        }

        /// <summary>
        /// Gets or sets the value of KudosName
        /// </summary>
        public string KudosName
        {
            get => _kudosName;
            set => SetProperty(ref _kudosName, value);
        }

        /// <summary>
        /// Gets or sets the value of ImageUrl
        /// </summary>
        public new string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        /// <summary>
        /// Gets or sets the value of NumberReceived
        /// </summary>
        public int NumberReceived
        {
            get => _numberReceived;
            set => SetProperty(ref _numberReceived, value);
        }
    }
}
