/*
 * Wraps a channel moblock so its channel id, title and posts can be bound, and opens a post when
 * one is tapped. The constructor accepts any moblock. It copies fields only from a
 * ChannelMoblockSdo and otherwise logs the mismatch. A tap runs DoShowPost, which first asks
 * LoadCtaChannel whether the post is a network video whose call-to-action links to a channel. If
 * it is, Nav is replaced with that channel and Initialize runs, and the post detail is not opened.
 * Otherwise a PostDetailNavigation is built and handed to PostDetailService.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

public class ChannelMoBlockViewModel : MoblockViewModel
{
    private Navigation _nav;

    private Guid _channelId;

    private List<EltariaPostSdo> _posts;

    /// <summary>
    /// The expression body builds a new command object on every read of the property.
    /// </summary>
    public IMvxAsyncCommand<EltariaPostSdo> ShowPostCommand => new MvxAsyncCommand<EltariaPostSdo>(DoShowPost);

    public Navigation Nav
    {
        get => _nav;
        set => SetProperty(ref _nav, value);
    }

    public Guid ChannelId
    {
        get => _channelId;
        set => SetProperty(ref _channelId, value);
    }

    public List<EltariaPostSdo> Posts
    {
        get => _posts;
        set => SetProperty(ref _posts, value);
    }

    public ChannelMoBlockViewModel(MoblockSdo moblock, Guid channelId)
        : base(MoblockViewModelType.Channel)
    {
        ChannelMoblockSdo channelMoblock = moblock as ChannelMoblockSdo;
        // The cast gives null when the moblock is null or of another type. The mismatch is logged
        // and ChannelId, Title and Posts keep their defaults.
        if (channelMoblock == null)
        {
            AppLogger.Instance.TrackException(GetType().Name + " uses " + typeof(ChannelMoblockSdo).Name);
        }
        else
        {
            ChannelId = channelMoblock.ChannelId;
            Title = channelMoblock.Title;
            Posts = channelMoblock.Posts;
        }
    }

    private async Task DoShowPost(EltariaPostSdo post)
    {
        // Null posts and taps that arrive while IsLoading is true are ignored.
        if (post != null && !base.IsLoading)
        {
            try
            {

                // A channel-link video is handled by switching channel, so the detail screen is
                // skipped.
                if (await LoadCtaChannel(post))
                {
                    return;
                }

                PostDetailNavigation navData = PostDetailNavigation.Create(
                        post.ToPostMoblockViewModel(ChannelId, typeof(ChannelMoBlockViewModel)),
                        null,
                        null,
                        ChannelId,
                        null
                    );

                // The busy callback lets the service drive this view model's IsBusy while it
                // works.
                await PostDetailService.Instance.ShowDetail(navData, isBusy => IsBusy = isBusy, false, CancellationToken, true, false);
            }
            catch (Exception ex)
            {
                // Failures from either the channel switch or the detail display end up here.
                ManageViewModelException(ex);
            }
        }
    }

    private async Task<bool> LoadCtaChannel(EltariaPostSdo post)
    {
        // All six conditions must hold. CtaInfos and LinkInfos are null-checked before they are
        // dereferenced, and the Id nullable is checked before .Value is read below.
        if (post.PostSocType == PostSocTypeSdo.Network &&
            post.PostSocSubType == PostSocSubtypeSdo.Video &&
            post.CtaInfos != null &&
            post.CtaInfos.LinkInfos is not null &&
            post.CtaInfos.LinkInfos.LinkType == PostLinkTypeSdo.Channel &&
            post.CtaInfos.LinkInfos.Id is not null)
        {
            // Only ChannelId and the three flags are set. The other Navigation members keep their
            // default values.
            Nav = new()
            {
                ChannelId = post.CtaInfos.LinkInfos.Id.Value,
                IsBuzz = false,
                IsMyEltaria = false,
                IsNews = false
            };

            // Nav is assigned before this await, so Initialize sees the linked channel.
            await Initialize();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Plain settable options with no logic of their own. This file fills only ChannelId and the
    /// three Is flags.
    /// </summary>
    public class Navigation
    {
        public Guid ChannelId { get; set; }

        public Guid SocialNetworkId { get; set; }

        public bool IsMyEltaria { get; set; }

        public bool IsBuzz { get; set; }

        public bool IsNews { get; set; }

        public bool ReloadAfterMyEltariaSave { get; set; }

        public bool IsFromNotification { get; set; }

        public Guid NotificationId { get; set; }

        public string NotificationTitle { get; set; }

        public bool IsSearchVisible { get; set; }

        public Guid CategoryId { get; set; }

        public string CategoryName { get; set; }

        public string SearchTerm { get; set; }

        public bool IsEmptySearch { get; set; }
    }
}
