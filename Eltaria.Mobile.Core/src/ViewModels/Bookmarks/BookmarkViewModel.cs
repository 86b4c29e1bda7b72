/*
 * Holds one post's bookmark state for the view and toggles it through the bookmark service. The
 * first constructor derives the state from the post and the company parameters, while the second
 * takes it as given. Each set of IsBookmarked is also passed to Parent when one is assigned.
 */
using System;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Bookmark;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Bookmarks;
using Eltaria.Mobile.Core.Services.Bookmarks.Models;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Bookmarks
{
	public class BookmarkViewModel : MvxNotifyPropertyChanged
	{

		#region Variables d'instance

		private Guid? _bookmarkId;
		private bool _canBeBookmarked;
		private bool _isBookmarked;
		private IRaiseBookmarkChangedViewModel _parent;
		private bool _isShareable;
		private readonly EltariaPostSdo _post;

		#endregion

		#region Accesseurs AutoProperties

		public IMvxAsyncCommand ToggleBookmarkingCommand => new MvxAsyncCommand(DoToggleBoormarking);

		public Guid? BookmarkId { get => _bookmarkId; set => SetProperty(ref _bookmarkId, value); }

		public bool CanBeBookmarked { get => _canBeBookmarked; set => SetProperty(ref _canBeBookmarked, value); }

		public bool IsBookmarked
		{
			get => _isBookmarked;
			set
			{
				SetProperty(ref _isBookmarked, value);
                // Runs on every set, even when the value is unchanged. During construction Parent
                // is still null, so the initial state is not reported.
                _parent?.RaiseBookmarkChanged(value);
			}
		}

		public IRaiseBookmarkChangedViewModel Parent { get => _parent; set => SetProperty(ref _parent, value); }

		public bool IsShareable { get => _isShareable; set => SetProperty(ref _isShareable, value); }

		#endregion

		#region Constructeur(s) & Destructeur(s)

		public BookmarkViewModel(EltariaPostSdo post)
		{
			if (post?.BookmarkInfos != null)
			{
				BookmarkId = post.BookmarkInfos.BokId;
			}

			// A null post counts as not bookmarked, and missing company parameters disable
			// bookmarking.
			IsBookmarked = post?.IsBookmarked() ?? false;
			CanBeBookmarked = EltariaApp.Instance.CurrentCompanyParameters?.IsBookmarkChannelEnabled ?? false;

			_post = post;
			IsShareable = _post?.IsShareable ?? false;
		}

		public BookmarkViewModel(
			EltariaPostSdo post,
			Guid? id,
			bool isBookMarked,
			bool canBeBookmarked,
			bool isShareable)
		{
			_post = post;
            BookmarkId = id;
			IsBookmarked = isBookMarked;
			CanBeBookmarked = canBeBookmarked;
			IsShareable = isShareable;
		}

		#endregion

		#region Methodes privees

		/// <summary>
		/// Ajoute ou supprime un bookmark. 
		/// Déclenché par la command ToggleBookmarkingCommand
		/// </summary>
		private Task DoToggleBoormarking()
		{
			// The state flips before the service is called, so the UI changes at once. Failures
			// are only logged, the method always returns a completed task, and nothing happens
			// without a post.
			try
			{
                if (_post != null)
				{
					// Both add and remove send the post id together with the current channel from
					// the tracking service.
					var bookPost = new AddBookmarkRequestPcl { PotId = _post.Id, ChannelId = Core.Services.Tracking.TrackingService.Instance.ChannelNavigationTracker };
					if (IsBookmarked)
					{
						IsBookmarked = false;
						// A remove request goes out only when a bookmark id is known: from a
						// constructor, the BookmarkId setter, or the post, which gets the id an add
						// was answered with.
						_bookmarkId ??= _post.BookmarkInfos?.BokId;
						if (_bookmarkId != null)
						{
							var remove = new BookmarkAction(false)
							{
								ObjectToPost = bookPost,
								BookmarkId = _bookmarkId.Value
							};
							BookmarkService.Instance.Remove(remove, _post);
							// Cleared so that the next removal looks the id up again from the
							// post.
							_bookmarkId = null;
						}

					}
					else
					{
						IsBookmarked = true;
						var add = new BookmarkAction(true)
						{
							ObjectToPost = bookPost
						};
						BookmarkService.Instance.Add(add, _post);
						// Only adding a bookmark shows a toast.
						ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, BookmarksStrings.TxtBookmarkAddedLabel);
                    }
				}
			}
			catch (Exception e)
			{
				AppLogger.Instance.TrackException(e);
			}

			return Task.CompletedTask;
		}

		#endregion
	}
}
