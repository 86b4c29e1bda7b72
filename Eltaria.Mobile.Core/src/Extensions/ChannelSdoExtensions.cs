/*
 * Maps channel data objects to the view models and enum values used for channel selection, post
 * lists, tracking, item display and tags. The classification methods read the channel's flags in a
 * fixed order, and the display mapping picks a view model from the channel object's runtime type.
 * The choosable-channel mapping compares channels by Id against the current selection. It uses
 * that comparison to set both the checked state and whether the user may toggle it, which is how
 * single-choice selection is enforced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Channel;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.Channels;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Ugc;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ChannelSdoExtensions
    {
        public static IEnumerable<SelectedChannelViewModel> ToSelectedChannelViewModels(this IEnumerable<ChannelSdo> channels, AdminContentPublishViewModel parentViewModel)
            => channels.Select(c => c.ToSelectedChannelViewModel(parentViewModel)).ToList();

        public static SelectedChannelViewModel ToSelectedChannelViewModel(this ChannelSdo channel, AdminContentPublishViewModel parentViewModel)
            => new SelectedChannelViewModel(channel, parentViewModel);

        /// <summary>
        /// Only the channel name is carried over, and the moblock is always of the Title type.
        /// </summary>
        public static MoblockViewModel ToMoblockViewModel(this ChannelSdo channel)
            => new MoblockViewModel(channel.Name, MoblockViewModelType.Title);

        /// <summary>
        /// Flags are tested in the order Buzz, MyEltaria, News, MyBookmarks, and the first true one
        /// wins. A channel flagged both Buzz and News therefore maps to Buzz, and a channel with no
        /// flag set is a plain Channel.
        /// </summary>
        public static ChannelType GetPostListType(this ChannelSdo channel)
        {
            if (channel.IsBuzzChannel)
                return ChannelType.Buzz;
            if (channel.IsMyEltariaChannel)
                return ChannelType.MyEltaria;
            if (channel.IsNewsChannel)
                return ChannelType.News;
            if (channel.IsMyBookmarksChannel)
                return ChannelType.MyBookmarks;

            return ChannelType.Channel;
        }

        /// <summary>
        /// Follows the same flag order as GetPostListType, so both methods classify a channel the
        /// same way. Unflagged channels become Standard.
        /// </summary>
        public static TrackingChannelType GetTrackingType(this ChannelSdo channel)
        {
            if (channel.IsBuzzChannel)
                return TrackingChannelType.Buzz;
            if (channel.IsMyEltariaChannel)
                return TrackingChannelType.MyEltaria;
            if (channel.IsNewsChannel)
                return TrackingChannelType.News;
            if (channel.IsMyBookmarksChannel)
                return TrackingChannelType.MyBookmarks;

            return TrackingChannelType.Standard;
        }

        public static IEnumerable<ChoosableChannelViewModel> ToChoosableChannelViewModels(this IEnumerable<ChannelSdo> availableChannels,
            IEnumerable<ChannelSdo> selectedChannels, SelectChannelsViewModel parent, bool isSingleChoice)
            => availableChannels.Select(c => c.ToChoosableChannelViewModel(selectedChannels, parent, isSingleChoice)).ToList();

        public static ChoosableChannelViewModel ToChoosableChannelViewModel(this ChannelSdo channel,
            IEnumerable<ChannelSdo> selectedChannels, SelectChannelsViewModel parent, bool isSingleChoice)
        {
            // Membership is decided by Id alone through an anonymous-type key, so a different
            // ChannelSdo instance with the same Id still counts as checked.
            var isChecked = selectedChannels.Safe().Contains(channel, new GenericComparer<ChannelSdo>(c => new { c.Id }));
            // Example: in single-choice mode with channel 5 already selected, channel 5 is checked
            // and can be unticked, while channel 7 is locked because the selection is not empty.
            // With no selection, or in multi-choice mode, every channel can be toggled.
            var canChangeSelect = isChecked || !isSingleChoice || (isSingleChoice && !selectedChannels.Safe().Any());
            return new ChoosableChannelViewModel(parent, channel, isChecked, canChangeSelect);
        }

        public static IEnumerable<BaseChannelItemViewModel> ToChannelItemViewModels(this IEnumerable<ChannelSdo> channels)
            => channels.Select(ToChannelItemViewModel).ToList();

        public static BaseChannelItemViewModel ToChannelItemViewModel(this ChannelSdo channel)
        {
            // The type tests run in order, so an object matching both types gets the colored view
            // model. Any other channel gets a PicturedChannelItemViewModel built with no channel
            // data.
            if (channel is ColoredChannelSdo coloredChannel)
                return new ColoredChannelItemViewModel(coloredChannel);
            if (channel is PicturedChannelSdo picturedChannel)
                return new PicturedChannelItemViewModel(picturedChannel);
            
            return new PicturedChannelItemViewModel();
        }

        public static TagElementViewModel ToTagElementViewModel(this ChannelSdo channel)
            => new TagElementViewModel(channel);

        public static IEnumerable<TagElementViewModel> ToTagElementViewModels(this IEnumerable<ChannelSdo> channels)
            => channels.Select(c => c.ToTagElementViewModel()).ToList();
    }
}
