/*
 * Contract for viewers that take a share request with both the post objects and their serialized
 * forms, plus an optional network viewer passed through by ShareViewerService.
 */
using System;
using System.Threading.Tasks;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Core.Services.Share.ShareViews;

internal abstract class ShareViewer
{
    public abstract Task HandleShare(NetworkShareViewer networkShareViewer, EltariaPostSdo post, SocialNetworkNameSdo targetNetwork,
                                     MobileShareDetailSdo shareDetails,string serializedPost, string serializedShareDetails,
                                     System.Type viewModelFromType, Guid? channelId);
}
