/*
 * Holds the display data for one kudos attribution shown in a list. The constructor copies the
 * kudos id, name and message, builds a small image URL from the media short code, formats a sender
 * label from the giver's full name, and wraps the given user in a one-item recipient collection.
 * After construction, values change only through the property setters, which notify bindings.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Commands;
using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.WebAPI.ApiResponses.Kudos;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Kudos;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Kudos
{
    public class KudosDetailItemViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing field for ContentList; it is public, so assigning it directly bypasses the
        /// change notification that the ContentList setter raises.
        /// </summary>
        public IEnumerable<KudosContentSdo> _contentList;
        private Guid _kudosId;
        private string _kudosName;
        private string _kudosGiverLabel;
        private string _imageUrl;
        private string _message;
        private SocObservableCollection<KudosUserViewModel> _users;

        public IEnumerable<KudosContentSdo> ContentList
        {
            get => _contentList;
            set => SetProperty(ref _contentList, value);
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
        /// Gets or sets the value of KudosGiverLabel
        /// </summary>
        public string KudosGiverLabel
        {
            get => _kudosGiverLabel;
            set => SetProperty(ref _kudosGiverLabel, value);
        }
        
        /// <summary>
        /// Gets or sets the value of ImageUrl
        /// </summary>
        public new string ImageUrl
        {
            // Hides the base class ImageUrl with new, so code holding this object as the base type
            // reads the base property instead.
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        /// <summary>
        /// Gets or sets the value of Message
        /// </summary>
        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        /// <summary>
        /// Gets or sets the value of Users
        /// </summary>
        public SocObservableCollection<KudosUserViewModel> Users
        {
            get => _users;
            set => SetProperty(ref _users, value);
        }

        public KudosDetailItemViewModel(UserKudosAttributionLightSdo kudos, KudosUserViewModel user)
        {
            KudosId = kudos.Id;
            KudosName = kudos.Name;
            ImageUrl = ImageCdnService.GetMediaUrlFromShortId(kudos.MediaShortCode, MediaSize.Small);
            Message = kudos.Message;
            // The giver's full name fills the resource string's format placeholder.
            KudosGiverLabel = string.Format(Mobile.EmbeddedResources.Kudos.TxtKudoFromUserLabel, kudos.GiverFullname);
            
            // Users starts with exactly the one user passed in, so bindings see a single
            // recipient.
            Users = new SocObservableCollection<KudosUserViewModel>();
            
            Users.Add(user);
        }
    }
}
