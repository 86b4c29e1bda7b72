/*
 * Shows mention-search results in an MvvmCross recycler view that the caller drives through the
 * IMentionBoxResultView methods Update, Show and Close. Update replaces the whole items source and
 * makes the view visible. Close collapses the view with Gone. IsVisible tracks the Android
 * visibility only because these three methods set both together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.DroidX.RecyclerView;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Controls.MentionBox;

namespace Renlaro.Eltaria.Mobile.Droid.Components
{
    [Register("renlaro.eltaria.mobile.droid.components.MentionBoxResultView")]
    public class MentionBoxResultView : MvxRecyclerView, IMentionBoxResultView
    {
        public MentionBoxResultView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MentionBoxResultView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MentionBoxResultView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public MentionBoxResultView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle, adapter)
        {
        }

        public bool IsVisible { get; set; }

        public event EventHandler<MentionBoxUser> UserSelected;

        public void Close()
        {
            IsVisible = false;
            Visibility = ViewStates.Gone;
        }

        public void Update(IEnumerable<MentionBoxUser> users)
        {
            // If users is already a list it is reused as is, so no copy is made. Any other
            // sequence is enumerated once into a new list.
            var safeUsers = (users as IList<MentionBoxUser>) ?? users.ToList();

            // An empty result returns early without hiding anything, so the previous items and
            // visibility stay on screen until Close is called.
            if (!safeUsers.ToList().Safe().Any())
            {
                return;
            }

            IsVisible = true;
            Visibility = ViewStates.Visible;

            // Each update binds a new collection rather than editing the current one, so the
            // adapter redraws the full list.
            ItemsSource = new ObservableCollection<MentionBoxUser>(safeUsers);
        }

        public void Show()
        {
            IsVisible = true;
            Visibility = ViewStates.Visible;
        }
    }
}
