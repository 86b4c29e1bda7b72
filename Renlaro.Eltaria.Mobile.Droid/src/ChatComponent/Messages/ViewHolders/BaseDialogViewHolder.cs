/*
 * Common base for chat message rows in a RecyclerView, plus a small adapter for the avatars of
 * users who viewed a message. Bind stores the message view model and fills the time, reply
 * preview, reactions and viewed-by strip. It also subscribes to the message, its reactions object
 * and the reactions collection, so those parts redraw when they change. OnRecycled removes those
 * subscriptions, and Bind calls it first, so a rebound holder stops listening to the earlier
 * message. InitBase, which this class never calls itself, wires the reactions view events and the
 * strip's layout. A long press on the row, or a request for available reactions from the reactions
 * view, raises LongClickEvent with the bound message.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.UseCases.Implementations.Reaction.Mappers;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.User;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Gifs;
using static Android.Views.View;
using static Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Gifs.GifMediaGridInset;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders
{
	public abstract class BaseDialogViewHolder : RecyclerView.ViewHolder, IOnViewHolderRecycled
	{
		/// <summary>
		/// A plain delegate field set by the owner; it is invoked with this holder as sender, and
		/// is skipped while null or before the first Bind.
		/// </summary>
		public EventHandler<ChatDialogMessageViewModel> LongClickEvent;
		protected ChatDialogMessageViewModel _viewModel;

		protected TextView _timeView;
		protected ChatMessageInlaidAnswerView _answerView;
		protected ReactionsView _reactionsView;

		private RecyclerView _viewedList;
		private TextView _viewedListMoreLabel;

		public BaseDialogViewHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public BaseDialogViewHolder(View itemView) : base(itemView)
		{
			// Either view may be missing from a row layout; BindViewedList returns early when
			// either one is null.
			_viewedList = itemView.FindViewById<RecyclerView>(Resource.Id.viewed_list);
			_viewedListMoreLabel = itemView.FindViewById<TextView>(Resource.Id.viewed_list_more_label);

			itemView.LongClick -= OnLongClick;
			itemView.LongClick += OnLongClick;
		}

		protected virtual void InitBase()
		{
			if (_reactionsView != null)
			{
				_reactionsView.ShowAvailableReactions -= ShowAvailableReactions;
				_reactionsView.ShowAvailableReactions += ShowAvailableReactions;
				_reactionsView.ShowReactionsDetail -= ShowReactionsDetail;
				_reactionsView.ShowReactionsDetail += ShowReactionsDetail;
			}

			// The reversed horizontal layout places the first viewer at the end of the row instead
			// of at the start.
			_viewedList?.SetLayoutManager(new LinearLayoutManager(_viewedList.Context) { Orientation = LinearLayoutManager.Horizontal, ReverseLayout = true });
			_viewedListMoreLabel.FormatViewText(TypefaceStyle.Normal, 12);
		}

		public virtual void Bind(ChatDialogMessageViewModel message)
		{
			// Detaches this holder and its subclass from the message bound before, when it is
			// rebound without being recycled.
			OnRecycled();
			// There is no null check here: a null message throws on the next line, and the
			// subclasses return early on null before calling base.Bind.
			_viewModel = message;

			if (_viewModel.Reactions != null)
			{
				// These subscriptions are made on every Bind. They are balanced by OnRecycled,
				// which also runs at the start of the next Bind.
				_viewModel.Reactions.AllReactions.CollectionChanged += ReactionsCollectionChanged;
				_viewModel.Reactions.PropertyChanged += ReactionsChanged;
			}

			_viewModel.PropertyChanged += PropertyChanged;

			BindTime(message.CreatedAtLabel);
			BindAnswer(message);
			BindReactions(message.Reactions);
			BindViewedList();
		}

		private void BindViewedList()
		{
			if (_viewModel == null || _viewedList == null || _viewedListMoreLabel == null) { return; }

			// Visibility depends on the full viewer list, while the adapter is given
			// TruncatedViewedByUsersList.
			if (_viewModel.ViewedByUsersList.Safe().Count() > 0)
			{
				_viewedList.Visibility = ViewStates.Visible;

				// The adapter and the 4-unit inset decoration are added once per holder; later
				// binds swap the list through SetNewList, so decorations do not pile up.
				if (_viewedList.GetAdapter() == null)
				{
					_viewedList.SetAdapter(new ViewedListAdapter(_viewModel.TruncatedViewedByUsersList));
					_viewedList.AddItemDecoration(new GifMediaGridInset(4));
				}
                else
                {
                    (_viewedList.GetAdapter() as ViewedListAdapter)?.SetNewList(_viewModel.TruncatedViewedByUsersList);

                }

				if (_viewModel.ShouldDisplayAdditionalUsersLabel)
				{
                    _viewedListMoreLabel.Visibility = ViewStates.Visible;
                    _viewedListMoreLabel.Text = _viewModel.AdditionalUsersLabel;
                }
				else
				{
					_viewedListMoreLabel.Visibility = ViewStates.Gone;
				}
			}
			else
			{
				_viewedList.Visibility = ViewStates.Gone;
				_viewedListMoreLabel.Visibility = ViewStates.Gone;
			}
        }

		private void BindTime(string createdAtLabel)
		{
			if (_timeView != null)
			{
				_timeView.Visibility = ViewStates.Visible;
				_timeView.Text = createdAtLabel;
			}
		}

		/// <summary>
		/// The answer view receives the whole message view model, not OriginalMessage;
		/// OriginalMessage only decides whether the preview is shown.
		/// </summary>
		private void BindAnswer(ChatDialogMessageViewModel originalMessage)
		{
			if (_answerView != null)
			{
				if (originalMessage?.OriginalMessage == null)
				{
					_answerView.Visibility = ViewStates.Gone;
				}
				else
				{
					_answerView.ViewModel = originalMessage;
					_answerView.Visibility = ViewStates.Visible;
				}
			}
		}

		private void BindReactions(ReactionsViewModel reactions)
		{
			if (reactions == null || _reactionsView == null || _viewModel == null)
			{
				return;
			}

			_reactionsView.BindReactions(reactions);
			_reactionsView.BindReactionNumber(reactions.ReactionNumberLabel);
			_reactionsView.ShouldDisplayReactions(reactions.ShouldShowReactionView);
			// GIF messages always hide the add-reaction button; for other types this method leaves
			// the button as it was, and only ReactionsChanged sets it.
			if (_viewModel.Type == global::Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels.ChatDialogMessageType.Gif)
			{
				_reactionsView.ShouldDisplayAddReactionButton(false);
			}
		}

		private void PropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e?.PropertyName == nameof(_viewModel.OriginalMessage))
			{
				BindAnswer(_viewModel);
			}

			// A replaced Reactions object gets the handlers attached again; -= before += keeps a
			// single subscription if the same object is announced twice.
			if (e?.PropertyName == nameof(_viewModel.Reactions))
			{
				if (_viewModel?.Reactions?.AllReactions != null)
				{
					_viewModel.Reactions.AllReactions.CollectionChanged -= ReactionsCollectionChanged;
					_viewModel.Reactions.AllReactions.CollectionChanged += ReactionsCollectionChanged;
				}

				if (_viewModel?.Reactions != null)
				{
					_viewModel.Reactions.PropertyChanged -= ReactionsChanged;
					_viewModel.Reactions.PropertyChanged += ReactionsChanged;
				}

				BindReactions(_viewModel?.Reactions);
			}

			if (e?.PropertyName == nameof(_viewModel.ViewedByUsersList))
			{
				BindViewedList();
			}
		}

		/// <summary>
		/// Any add, remove or reset in AllReactions redraws the whole reactions view rather than
		/// just the changed item.
		/// </summary>
		private void ReactionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			BindReactions(_viewModel?.Reactions);
		}

		private void ReactionsChanged(object sender, PropertyChangedEventArgs e)
		{
			if (_viewModel?.Reactions == null || _reactionsView == null || e == null)
			{
				return;
			}

			// Uses ReactionNumber.ToString(), so 3 becomes "3", whereas BindReactions shows
			// ReactionNumberLabel instead.
			if (e.PropertyName == nameof(_viewModel.Reactions.ReactionNumber))
			{
				_reactionsView.BindReactionNumber(_viewModel.Reactions.ReactionNumber.ToString());
			}
			else if (e.PropertyName == nameof(_viewModel.Reactions.ShouldShowReactionView))
			{
				_reactionsView.ShouldDisplayReactions(_viewModel.Reactions.ShouldShowReactionView);
			}
			else if (e.PropertyName == nameof(_viewModel.Reactions.ShouldShowReactionButton))
			{
                // Same GIF rule as BindReactions: a GIF row ignores changes to
                // ShouldShowReactionButton.
                if (_viewModel.Type != global::Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels.ChatDialogMessageType.Gif)
				    _reactionsView.ShouldDisplayAddReactionButton(_viewModel.Reactions.ShouldShowReactionButton);
			}
		}

		private void ShowAvailableReactions(object sender, EventArgs e)
		{
			if (LongClickEvent != null && _viewModel != null)
			{
						LongClickEvent(this, _viewModel);
			}
		}

		/// <summary>
		/// An async void event handler: the caller does not wait for the command, and the row may
		/// be rebound before the command finishes.
		/// </summary>
		private async void ShowReactionsDetail(object sender, EventArgs e)
		{
			if (_viewModel?.Reactions != null)
			{
				await _viewModel.Reactions.ShowReactionsDetailCommand.ExecuteAsync();
			}
		}

		protected void OnLongClick(object sender, View.LongClickEventArgs e)
		{
			if (LongClickEvent != null && _viewModel != null)
			{
				LongClickEvent(this, _viewModel);
			}
		}

		/// <summary>
		/// Detaches only the handlers that Bind and PropertyChanged add; _viewModel stays set, so
		/// long clicks and the other click handlers still act on the last message.
		/// </summary>
		public virtual void OnRecycled()
		{
			_answerView?.OnRecycled();

			if (_viewModel != null)
			{
				if (_viewModel.Reactions != null)
				{
					if (_viewModel.Reactions.AllReactions != null)
					{
						_viewModel.Reactions.AllReactions.CollectionChanged -= ReactionsCollectionChanged;
					}

					_viewModel.Reactions.PropertyChanged -= ReactionsChanged;
				}

				_viewModel.PropertyChanged -= PropertyChanged;
			}
        }
	}

    /// <summary>
    /// Feeds the viewer strip from a collection reference; it does not listen to the collection's
    /// own change events, so the list redraws only through SetNewList.
    /// </summary>
    public class ViewedListAdapter : RecyclerView.Adapter
    {
        private MvvmCross.ViewModels.MvxObservableCollection<ChatViewerViewModel> _viewedByUsersList;

        public ViewedListAdapter(MvvmCross.ViewModels.MvxObservableCollection<ChatViewerViewModel> viewedByUsersList)
        {
            _viewedByUsersList = viewedByUsersList;
        }

        public override int ItemCount => _viewedByUsersList.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // A position outside the current list, or a row without the avatar view, leaves the
            // row showing whatever it showed before.
            if (holder != null && holder.ItemView != null && position >= 0 && position < ItemCount)
            {
                UserImageView image = holder.ItemView.FindViewById<UserImageView>(Resource.Id.view_user_image);
                if (image != null)
                {
                    image.ViewModel = _viewedByUsersList[position].UserImage;
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView adds the row to the parent itself.
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.cc_message_viewed_item, parent, false);

            return new ViewedListViewHolder(view);
        }

        public void SetNewList(MvvmCross.ViewModels.MvxObservableCollection<ChatViewerViewModel> list) {
            _viewedByUsersList = list;
            NotifyDataSetChanged();
        }
    }

    /// <summary>
    /// Holds no view references; OnBindViewHolder looks up the avatar view on each bind.
    /// </summary>
    public class ViewedListViewHolder : RecyclerView.ViewHolder
    {
        public ViewedListViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
