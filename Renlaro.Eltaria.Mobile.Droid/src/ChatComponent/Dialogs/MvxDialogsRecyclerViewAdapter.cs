/*
 * Recycler adapter for the chat dialog list that applies an optional style to each newly created
 * row. SetStyle and SetDefaultElementAccessors only store settings, and ApplyStyle reads them once
 * per holder inside OnCreateViewHolder. Rows created before a style is set keep their previous
 * look, so the style should be set before the list inflates rows. Binding itself is left to the
 * base adapter.
 */
using AndroidX.RecyclerView.Widget;

using Android.Views;
using Android.Widget;

using MvvmCross.DroidX.RecyclerView;

using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using System.Collections.Generic;
using static AndroidX.AppCompat.Widget.SearchView;
using Java.Lang;
namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Dialogs
{
	[Android.Runtime.Preserve(AllMembers = true)]
	public sealed class MvxDialogsRecyclerViewAdapter : MvxRecyclerAdapter
	{
		/// <summary>
		/// This is null when ItemsSource is not an IEnumerable&lt;IDialog&gt;.
		/// </summary>
		public IEnumerable<IDialog> Dialogs => ItemsSource as IEnumerable<IDialog>;

		private MvxDialogsRecyclerViewStyle _style;
		private DialogDefaultElementAccessors _accessors;

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var viewHolder = base.OnCreateViewHolder(parent, viewType);
			ApplyStyle(viewHolder);

			return viewHolder;
		}
		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			base.OnBindViewHolder(holder, position);
		}

		public void SetStyle(MvxDialogsRecyclerViewStyle style)
		{
			_style = style;
		}

		public void SetDefaultElementAccessors(DialogDefaultElementAccessors accessors)
		{
			_accessors = accessors;
		}

		private void ApplyStyle(RecyclerView.ViewHolder holder)
		{
			// Without a style, rows keep their layout's own sizes and visibility.
			if (_style != null)
			{
				// If no accessors were supplied, defaults are created on the first styled row and
				// kept for later rows.
				_accessors ??= new DialogDefaultElementAccessors();
				holder.ItemView.FindViewById<TextView>(_accessors.DialogDateId).FormatViewTextDateTime();

				var dialogAvatar = holder.ItemView.FindViewById<ImageView>(_accessors.DialogAvatarId);
				// An avatar view missing from the row layout is skipped instead of being sized.
				if (dialogAvatar != null)
				{
					dialogAvatar.LayoutParameters.Width = _style.DialogAvatarWidth;
					dialogAvatar.LayoutParameters.Height = _style.DialogAvatarHeight;
				}

				var dialogMessageAvatarView = holder.ItemView.FindViewById<ImageView>(_accessors.DialogLastMessageUserAvatarId);

				if (dialogMessageAvatarView != null)
				{
					// When the last-message avatar is disabled it becomes Gone and takes no space;
					// when enabled, its size comes from the style.
					if (_style.IsDialogMessageAvatarEnabled)
					{
						dialogMessageAvatarView.Visibility = ViewStates.Visible;
						dialogMessageAvatarView.LayoutParameters.Width = _style.DialogMessageAvatarWidth;
						dialogMessageAvatarView.LayoutParameters.Height = _style.DialogMessageAvatarHeight;
					}
					else
						dialogMessageAvatarView.Visibility = ViewStates.Gone;
				}
			}
		}
	}
}
