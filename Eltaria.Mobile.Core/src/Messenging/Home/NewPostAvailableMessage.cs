/*
 * Carries a post result from the API, together with the request that produced it and a channel
 * name. This lets subscribers match the result to its request and channel.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Posts.Models;

namespace Eltaria.Mobile.Core.Messenging.Home;

public class NewPostAvailableMessage : MvxMessage
{
    public NewPostAvailableMessage(object sender, GetMoblocksResult resultFromApi, LoadPostRequest sourceRequest, string channelName) : base(sender)
    {
        ResultFromApi = resultFromApi;
        ChannelName = channelName;
        SourceRequest = sourceRequest;
    }

    public GetMoblocksResult ResultFromApi { get; set; }

    public LoadPostRequest SourceRequest { get; set; }

    public string ChannelName { get; set; }
}
