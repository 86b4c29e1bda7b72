/*
 * Turns an attached-file record from either of two post API types into one bindable object with a
 * download address, a preview address, a media type, a title and an id. Each constructor assigns
 * all five values through the property setters, which go through SetProperty. The second source's
 * media type belongs to a different enum, so that constructor converts it with a private
 * switch-based mapping before storing it.
 */
using Renlaro.ZalreTix.WebAPI.Client.Api.Api20;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using System;
using Eltaria.Mobile.Common.Models.ApiExtended;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
    /// <summary>
    /// Display wrapper for one attached file. It can be built from either of two API shapes, and
    /// both end up with the same properties.
    /// </summary>
    public class MediaFileViewModel : MvxViewModel
    {
        private string _downLoadUrl;
        private string _previewUrl;
        /// <summary>
        /// This holds the enum's default value until a constructor assigns it.
        /// </summary>
        private SocialItemRelatedMediaTypeSdo _type;
        private string _title;
        /// <summary>
        /// This is copied unchanged from either source, so a null id stays null.
        /// </summary>
        private Guid? _medId;

        public string DownLoadUrl
        {
            get => _downLoadUrl;
            // MvvmCross SetProperty raises PropertyChanged only when the new value differs from
            // the stored one; the other setters work the same way.
            set => SetProperty(ref _downLoadUrl, value);
        }
        
        public string PreviewUrl
        {
            get => _previewUrl;
            set => SetProperty(ref _previewUrl, value);
        }

        public SocialItemRelatedMediaTypeSdo Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public Guid? MedId
        {
            get => _medId;
            set => SetProperty(ref _medId, value);
        }

        /// <summary>
        /// This is a direct field copy. The source's ViewUrl is what becomes PreviewUrl.
        /// </summary>
        public MediaFileViewModel(RelatedMediaSdo media)
        {
            // A null media argument throws here, at the first member read.
            DownLoadUrl = media.DownloadUrl;
            // The source's type is assigned directly, with no conversion.
            Type = media.Type;
            Title = media.Title;
            MedId = media.MedId;
            PreviewUrl = media.ViewUrl;
        }

        /// <summary>
        /// As in the other constructor, a null argument throws on the first read.
        /// </summary>
        public MediaFileViewModel(InternalContentPostMediaExtended media)
        {
            // DownLoadUrl holds the file's download address, as it does for the other source,
            // never the icon address.
            DownLoadUrl = media.DownloadUrl;
            // This source uses a different enum, so the value goes through the mapping below, for
            // example MediaTypePCL.pdf becomes Pdf.
            Type = MediaTypeToSocialItemType(media.MediaType);
            // The file name serves as the display title for this source.
            Title = media.FileName;
            MedId = media.MedId;
            PreviewUrl = media.PreviewUrl;
        }

        /// <summary>
        /// The mapping goes by matching enum names. Any MediaTypePCL value not listed here becomes
        /// Unknown rather than throwing.
        /// </summary>
        private SocialItemRelatedMediaTypeSdo MediaTypeToSocialItemType(Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts.MediaTypePCL type)
        {
            // Each listed source value maps to the target member spelled the same apart from
            // letter case. For example, Link maps to Link and xls maps to Xls.
            switch (type){
                case Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts.MediaTypePCL.pdf:
                    return SocialItemRelatedMediaTypeSdo.Pdf;
                case Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts.MediaTypePCL.image:
                    return SocialItemRelatedMediaTypeSdo.Image;
                case Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts.MediaTypePCL.video:
                    return SocialItemRelatedMediaTypeSdo.Video;
                case Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts.MediaTypePCL.music:
                    return SocialItemRelatedMediaTypeSdo.Music;
                case Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts.MediaTypePCL.doc:
                    return SocialItemRelatedMediaTypeSdo.Doc;
                case Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts.MediaTypePCL.xls:
                    return SocialItemRelatedMediaTypeSdo.Xls;
                case Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts.MediaTypePCL.ppt:
                    return SocialItemRelatedMediaTypeSdo.Ppt;
                case Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts.MediaTypePCL.Link:
                    return SocialItemRelatedMediaTypeSdo.Link;
                case Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts.MediaTypePCL.text:
                    return SocialItemRelatedMediaTypeSdo.Text;
                case Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts.MediaTypePCL.Source:
                    return SocialItemRelatedMediaTypeSdo.Source;
                case Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts.MediaTypePCL.Xml:
                    return SocialItemRelatedMediaTypeSdo.Xml;
                // Any value not matched above, including unnamed numeric values, returns None.
                default:
                    return SocialItemRelatedMediaTypeSdo.None;
            }
        }
    }
}
