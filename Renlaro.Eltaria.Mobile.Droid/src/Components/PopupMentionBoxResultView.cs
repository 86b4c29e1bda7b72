/*
 * Shows mention results in a PopupWindow whose RecyclerView and adapter are built once in the
 * constructor. Update copies the users into _users, passes them to the adapter and requests a
 * layout. While the popup is visible, the layout change that follows reaches OnLayoutChange, which
 * repositions the popup and caps its height at 200dp. A row click maps the view's layout position
 * back into _users, raises UserSelected and then closes the popup. For that lookup to work, _users
 * must hold the same items in the same order as the adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Components
{
    [Register("renlaro.eltaria.mobile.droid.components.PopupMentionBoxResultView")]
    public class PopupMentionBoxResultView : PopupWindow, IMentionBoxResultView, View.IOnLayoutChangeListener
    {
        private readonly View _anchor;
        private readonly View _editText;
        private readonly PopupMentionRecyclerViewAdapter _adapter;
        private readonly RecyclerView _recyclerView;
        /// <summary>
        /// The same list instance is given to the adapter, so a recycler position indexes both.
        /// </summary>
        private List<MentionBoxUser> _users;

        public PopupMentionBoxResultView(View contentView, int width, int height, View editText, View anchor = null) : base(contentView, width, height)
        {
            _editText = editText;
            _anchor = anchor;

            _recyclerView = contentView.FindViewById<RecyclerView>(Resource.Id.popup_recyclerview);

            var layoutManager = new LinearLayoutManager(contentView.Context);
            _recyclerView.SetLayoutManager(layoutManager);

            // The popup listens to both views so it is resized and moved whenever either the
            // results content or the edit text changes layout.
            ContentView.AddOnLayoutChangeListener(this);
            _editText.AddOnLayoutChangeListener(this);

            _adapter = new PopupMentionRecyclerViewAdapter(new List<MentionBoxUser>(), contentView.Context);
            _adapter.ItemClicked += OnItemClicked;

            _recyclerView.SetAdapter(_adapter);

            var popupWindow = contentView.FindViewById<CardView>(Resource.Id.popup_cardview);
            // The card colour is read from the theme only at construction, so a later theme change
            // does not reach an existing popup.
            popupWindow.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
        }

        public bool IsVisible { get; set; }

        public event EventHandler<MentionBoxUser> UserSelected;

        public void Close()
        {
            Dismiss();
            IsVisible = false;
            // Clearing both the list and the adapter means a stale row can't be clicked before the
            // next Update.
            _users = new List<MentionBoxUser>();
            _adapter.Update(_users);
        }

        public void Update(IEnumerable<MentionBoxUser> users)
        {
            _users = users.ToList();

            _adapter.Update(_users);

            ContentView.RequestLayout();

            // An empty result does not dismiss a popup that is already showing; only Close does
            // that.
            if (_users.Any())
            {
                Show();
            }
        }

        public void Show()
        {
            IsVisible = true;

            if (_anchor != null)
            {
                // ShowAsDropDown places the popup below the anchor, so this negative y offset
                // lifts it above. For example, with an anchor 48px tall and content 300px tall the
                // offset is -348, which puts the popup's bottom edge at the anchor's top.
                ShowAsDropDown(_anchor, 0, -(_anchor.Height + ContentView.Height), GravityFlags.CenterHorizontal);
            }
            else
            {
                ShowAsDropDown(_editText, 0, 0, GravityFlags.CenterHorizontal);
            }
        }

        public void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
        {
            if (IsVisible)
            {
                // 200dp is converted to pixels for the current screen; at a density of 2.0 this
                // gives 400.
                var maxHeight = TypedValue.ApplyDimension(ComplexUnitType.Dip, 200, ContentView.Context.Resources.DisplayMetrics);

                float height = maxHeight;

                // The height is the smaller of the content height and the cap. Content 250px high
                // with a 400px cap keeps 250; content 600px high is cut to 400.
                if (ContentView.Height < maxHeight)
                {
                    height = ContentView.Height;
                }

                if (_anchor != null)
                {
                    // This calls PopupWindow's Update overload (anchor, offsets, size), not the
                    // mention-list Update above. The width always matches the parent.
                    Update(_anchor, 0, -(_anchor.Height + ContentView.Height), ViewGroup.LayoutParams.MatchParent, (int)height);
                }
                else
                {
                    Update(_editText, 0, 0, ViewGroup.LayoutParams.MatchParent, (int)height);
                }
            }
        }

        private void OnItemClicked(object sender, View view)
        {
            // The clicked row view is turned back into its position in the list.
            var pos = _recyclerView.GetChildLayoutPosition(view);
            var item = _users.ElementAt(pos);

            UserSelected?.Invoke(this, item);

            // Close runs after the event, so handlers still see the popup as visible.
            Close();
        }
    }
}
