using System;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.MyContent;
using Eltaria.DataObject.Post.PostSoc;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.MyContents
{
    /// <summary>
    /// A row of the user's own contents published on a social network, with what was published
    /// there.
    /// </summary>
    public class SocialNetworkContentItemViewModel : MyContentItemViewModel
    {
        public SocialNetworkContentItemViewModel(MyContentPostSdo myContentPost, MyContentsViewModel parent)
            : base(myContentPost, parent)
        {
            PublishDetail = myContentPost.Post.PostSocPublishDetail;
        }

        public PostSocPublishDetailSdo PublishDetail { get; }

        public Guid PostId => Post.Id;

        public SocialNetworkNameSdo? TargetNetwork => PublishDetail?.TargetNetwork;

        public string Image => PublishDetail?.ImageUrl;

        public string Message => PublishDetail?.Message;
    }
}
