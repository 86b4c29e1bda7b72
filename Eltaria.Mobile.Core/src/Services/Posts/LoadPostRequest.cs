/*
 * Describes which page of posts to load, either for the home page or for one channel. Every
 * property setter goes through MvvmCross SetProperty, which raises a change notification when the
 * value differs. Clone gives a separate request object to adjust for a follow-up load.
 */
using System;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Services.Channels;

namespace Eltaria.Mobile.Core.Services.Posts;

public class LoadPostRequest : MvxNotifyPropertyChanged, ICloneable
{
	private int _page;
	private Guid _channelId;
	private string _channelName;
	private ChannelType _channelType;
	private PostPinFilterSdo _postPinFilter;
	private bool _isHomePage;
	private PostsListDescriptor _postListDescriptor;

	public LoadPostRequest(int page, bool isHomePage)
	{
		Page = page;
		IsHomePage = isHomePage;
	}

	public LoadPostRequest(int page, Guid channelId, ChannelType channelType)
	{
		Page = page;
		ChannelId = channelId;
		ChannelType = channelType;
		IsHomePage = false;
	}

	/// <summary>
	/// The page size is fixed at 20 posts for every request and cannot be set.
	/// </summary>
	public int Count => 20;

	public int Page
	{
		get => _page;
		set => SetProperty(ref _page, value);
	}

	public Guid ChannelId
	{
		get => _channelId;
		set => SetProperty(ref _channelId, value);
	}

	public string ChannelName
	{
		get => _channelName;
		set => SetProperty(ref _channelName, value);
	}

	public ChannelType ChannelType
	{
		get => _channelType;
		set => SetProperty(ref _channelType, value);
	}

	public PostPinFilterSdo PostPinFilter
	{
		get => _postPinFilter;
		set => SetProperty(ref _postPinFilter, value);
	}

	public bool IsHomePage
	{
		get => _isHomePage;
		set => SetProperty(ref _isHomePage, value);
	}

	public PostsListDescriptor PostListDescriptor
	{
		get => _postListDescriptor;
		set => SetProperty(ref _postListDescriptor, value);
	}

	/// <summary>
	/// The channel constructor forces IsHomePage to false, so the initializer copies the real value
	/// back afterwards; the descriptor is copied through its own Clone, and a null descriptor stays
	/// null.
	/// </summary>
	public object Clone()
	{
		return new LoadPostRequest(Page, ChannelId, ChannelType)
		{
			ChannelName = ChannelName,
			PostPinFilter = PostPinFilter,
			IsHomePage = IsHomePage,
			PostListDescriptor = PostListDescriptor?.Clone() as PostsListDescriptor
		};
	}
}
