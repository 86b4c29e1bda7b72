/*
 * Implements a floating, draggable player bubble: an extended floating action button the user can
 * drag inside the parent's bounds and tap to toggle two sub-buttons. One sub-button raises
 * ShowDetails; the other clears the global player and hides the whole view. InitLayout must be
 * called after inflation and before any interaction, because it looks up the children and installs
 * the touch and layout-change listeners. OnTouch moves the view with direct Layout calls and
 * stores the resulting edges. OnLayoutChange reapplies those stored edges after a parent relayout,
 * so the dragged position survives. Closing resets the stored edges so the next layout captures
 * them afresh.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using AndroidX.Core.View;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.Transition;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Audio;
using Android.Widget;
using Eltaria.Mobile.Core.Helpers.Images;
using Microsoft.Extensions.Logging;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.controls.audio.AudioPlayerView")]
    class AudioPlayerView : RelativeLayout, View.IOnClickListener, View.IOnTouchListener, View.IOnLayoutChangeListener
    {
        ExtendedFloatingActionButton _layoutButton;
        FloatingActionButton _playerButton;
        FloatingActionButton _closeButton;
        TextView _playerButtonText;
        TextView _closeButtonText;
        FrameLayout _playerButtonContainer;
        FrameLayout _closeButtonContainer;
        /// <summary>
        /// Raised with null event args when the player sub-button is tapped.
        /// </summary>
        public EventHandler ShowDetails { get; set; }

        /// <summary>
        /// Tracks whether the sub-buttons are shown, so a tap on the main button toggles between
        /// the two states.
        /// </summary>
        bool _showSubButtons;
        /// <summary>
        /// Set once the stored edges have been copied from the view's real position. ResetValues
        /// clears it.
        /// </summary>
        bool _valuesInit;

        /// <summary>
        /// Cached parent size, used as the clamping bounds while dragging.
        /// </summary>
        int _width;
        int _height;
        /// <summary>
        /// Last raw screen coordinates of the pointer, from which each move's delta is computed.
        /// </summary>
        int _lastX, _lastY;
        /// <summary>
        /// The view's last placed edges. Both drag moves and parent relayouts apply these through
        /// Layout.
        /// </summary>
        int _left, _right, _top, _bottom;
        /// <summary>
        /// The previous touch action, used on Up to tell a tap from a drag.
        /// </summary>
        MotionEventActions _lastAction;

        public AudioPlayerView(Context context) : base(context)
        {
            // Both constructors inflate the same layout and attach it to this view.
            LayoutInflater inflater = Context?.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
            inflater?.Inflate(Resource.Layout.view_audio_player, this, true);
        }

        public AudioPlayerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater inflater = Context?.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
            inflater?.Inflate(Resource.Layout.view_audio_player, this, true);
        }

        public void InitLayout()
        {
            _layoutButton = FindViewById<ExtendedFloatingActionButton>(Resource.Id.fab_player);
            // A ColorStateList with a single empty state set matches every state, so the tint
            // applies uniformly.
            ViewCompat.SetBackgroundTintList(_layoutButton, new global::Android.Content.Res.ColorStateList(new int[][] { new int[] { } }, new int[] { ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor() }));
            // The main button starts collapsed.
            _layoutButton.Shrink();
            // Only a touch listener is installed on the main button. Its clicks therefore reach
            // OnClick through the Up branch of OnTouch, not through a click listener.
            _layoutButton.SetOnTouchListener(this);
            InitPlayerButton();
            InitCloseButton();
            // Listens to this view's own layout changes so a parent relayout can be undone.
            AddOnLayoutChangeListener(this);
        }

        void InitPlayerButton()
        {
            _playerButton = FindViewById<FloatingActionButton>(Resource.Id.fab_player_button);
            ViewCompat.SetBackgroundTintList(_playerButton, new global::Android.Content.Res.ColorStateList(new int[][] { new int[] { } }, new int[] { ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor() }));
            // The sub-buttons and their label containers start gone and appear only through
            // ShowSubButtons.
            _playerButton.Visibility = ViewStates.Gone;
            _playerButtonText = FindViewById<TextView>(Resource.Id.txt_player);
            // The cast on the next line relies on this background being a GradientDrawable, which
            // lets it be recolored.
            _playerButtonText.SetBackgroundResource(Resource.Drawable.rounded_dark_view_full_18dp);
            ((GradientDrawable)_playerButtonText.Background).SetColor((ThemeService.Instance.ViewDarkGrayColor.ToAndroidColor()));
            _playerButtonText.SetTextColor(Color.White);
            _playerButton.SetOnClickListener(this);
            _playerButtonContainer = FindViewById<FrameLayout>(Resource.Id.frame_player_button);
            _playerButtonContainer.Visibility = ViewStates.Gone;
        }

        void InitCloseButton()
        {
            _closeButton = FindViewById<FloatingActionButton>(Resource.Id.fab_close_button);
            ViewCompat.SetBackgroundTintList(_closeButton, new global::Android.Content.Res.ColorStateList(new int[][] { new int[] { } }, new int[] { ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor() }));
            _closeButton.Visibility = ViewStates.Gone;
            _closeButtonText = FindViewById<TextView>(Resource.Id.txt_close);
            _closeButtonText.SetBackgroundResource(Resource.Drawable.rounded_dark_view_full_18dp);
            ((GradientDrawable)_closeButtonText.Background).SetColor((ThemeService.Instance.ViewDarkGrayColor.ToAndroidColor()));
            _closeButtonText.SetTextColor(Color.White);
            _closeButton.SetOnClickListener(this);
            _closeButtonContainer = FindViewById<FrameLayout>(Resource.Id.frame_close_button);
            _closeButtonContainer.Visibility = ViewStates.Gone;
        }

        void ShowSubButtons()
        {
            ShowPlayerButton();
            ShowCloseButton();
            // Extending the main button happens together with showing the sub-buttons;
            // HideSubButtons shrinks it in the same way.
            _layoutButton.Extend();
            _showSubButtons = true;
        }

        void HideSubButtons()
        {
            HidePlayerButton();
            HideCloseButton();
            _layoutButton.Shrink();
            _showSubButtons = false;
        }

        void ShowPlayerButton()
        {
            _playerButton.Show();
            _playerButtonContainer.Visibility = ViewStates.Visible;
        }

        void HidePlayerButton()
        {
            _playerButton.Hide();
            _playerButtonContainer.Visibility = ViewStates.Gone;
        }

        void ShowCloseButton()
        {
            _closeButton.Show();
            _closeButtonContainer.Visibility = ViewStates.Visible;
        }

        void HideCloseButton()
        {
            _closeButton.Hide();
            _closeButtonContainer.Visibility = ViewStates.Gone;
        }

        public void OnClick(View v)
        {
            // The main button arrives here only via OnTouch; the two sub-buttons arrive via their
            // click listeners.
            if (v == _layoutButton)
            {
                if (!_showSubButtons)
                {
                    ShowSubButtons();
                }
                else
                {
                    HideSubButtons();
                }
            }
            else if (v == _playerButton)
            {
                ShowDetails?.Invoke(this, null);
            }
            else if (v == _closeButton)
            {
                // Clears the player, collapses, hides the bubble, and drops the stored edges so
                // the next appearance recaptures its position.
                XService.Instance.GlobalPlayerClient.ClearPlayer();
                HideSubButtons();
                this.Visibility = ViewStates.Gone;
                ResetValues();
            }
        }

        public void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
        {
            // The parent is cast to View and its Height is read below, so the view must be
            // attached to a parent.
            var parent = (Parent as View);
            // On the first layout change this captures the current edges; later calls keep the
            // edges stored by dragging.
            InitValues();

            // When both left and top moved, the stored bottom is clamped to the parent's height
            // with the height preserved. For example, top 1800 and bottom 1950 in a parent of
            // height 1900 become top 1750 and bottom 1900.
            if (left != oldLeft && top != oldTop)
            {
                if (_bottom > parent.Height)
                {
                    int height = _bottom - _top;
                    _bottom = parent.Height;
                    _top = _bottom - height;
                }

                Redraw();
            }
            else if (left != oldLeft && bottom == parent.Height)
            {
                // Only the horizontal position changed while the view sits on the parent's bottom
                // edge, so the stored position is reapplied.
                Redraw();
            }
            else if (top != oldTop && left == 0 && bottom == parent.Height)
            {
                // A vertical change while the view sits at the left and bottom edges also
                // reapplies the stored position.
                Redraw();
            }
        }

        void Redraw()
        {
            // Layout places the view directly at the stored edges, bypassing the parent's layout
            // params.
            Layout(_left, _top, _right, _bottom);
            PostInvalidate();
        }

        void InitValues()
        {
            if (!_valuesInit)
            {
                _top = Top;
                _bottom = Bottom;
                _left = Left;
                _right = Right;
                _valuesInit = true;
            }
        }

        void ResetValues()
        {
            _top = 0;
            _bottom = 0;
            _left = 0;
            _right = 0;
            _valuesInit = false;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            var parent = (Parent as View);
            // The parent's size is refreshed on every touch, so bounds follow rotation or
            // resizing.
            if (_height != parent.Height || _width != parent.Width)
            {
                _height = parent.Height;
                _width = parent.Width;
            }

            switch (e.Action)
            {
                case MotionEventActions.Down:
                    _lastX = ((int)e.RawX);
                    _lastY = ((int)e.RawY);
                    _lastAction = MotionEventActions.Down;
                    // Returning true on Down is what keeps the following Move and Up events coming
                    // to this listener. This early return also means the action is recorded inside
                    // this case.
                    return true;
                case MotionEventActions.Move:
                    // The delta is taken from raw screen coordinates. A finger moving from RawX
                    // 500 to 530 gives dx 30 and shifts left from 100 to 130.
                    int dx = (int)e.RawX - _lastX;
                    int dy = (int)e.RawY - _lastY;
                    int left = Left + dx;
                    int right = Right + dx;
                    int top = Top + dy;
                    int bottom = Bottom + dy;
                    // Each clamp pins one edge and recomputes the opposite edge from the current
                    // size. A left of -20 with Width 150 becomes left 0 and right 150.
                    if (left < 0)
                    {
                        left = 0;
                        right = left + Width;
                    }

                    // With a parent width of 1080, a right of 1100 and Width 150, this gives right
                    // 1080 and left 930.
                    if (right > _width)
                    {
                        right = _width;
                        left = right - Width;
                    }

                    if (top < 0)
                    {
                        top = 0;
                        bottom = top + Height;
                    }

                    if (bottom > _height)
                    {
                        bottom = _height;
                        top = bottom - Height;
                    }
                    // The edges are stored so OnLayoutChange can restore this position after a
                    // parent relayout.
                    _left = left;
                    _top = top;
                    _right = right;
                    _bottom = bottom;
                    Layout(left, top, right, bottom);
                    // The last coordinates are updated after every move, so each delta is relative
                    // to the previous event rather than to the Down point.
                    _lastX = ((int)e.RawX);
                    _lastY = ((int)e.RawY);
                    PostInvalidate();
                    break;
                case MotionEventActions.Up:
                    // An Up counts as a tap when it comes straight after Down or within 200 ms of
                    // the press; event times are in milliseconds. A drag released after a Move and
                    // 300 ms later is not a click.
                    if (_lastAction == MotionEventActions.Down || e.EventTime - e.DownTime < 200)
                    {
                        OnClick(v);
                    }
                    break;
                default:
                    break;
            }

            _lastAction = e.Action;

            // Returning false on Move and Up leaves those events to the button's own handling.
            return false;
        }
    }
}
