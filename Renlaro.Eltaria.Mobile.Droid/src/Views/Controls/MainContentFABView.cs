/*
 * A draggable floating-action-button menu whose view inflates its button layout and serves as both
 * the touch listener and the click listener. A tap on the main button toggles the four sub-buttons
 * between shown and hidden, tracked by _showSubButtons and optionally animated; taps on
 * sub-buttons only write a debug line. OnTouch moves the whole view with the finger and keeps it
 * strictly inside the parent's bounds. It turns a release into a click when no move came before it
 * or the gesture was short. The drag offsets, the last action and the cached parent size carry
 * state from one touch event to the next.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Google.Android.Material.FloatingActionButton;
using MvvmCross.Platforms.Android.Binding.Views;
using Debug = System.Diagnostics.Debug;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.MainContentFABView")]
    class MainContentFABView : ConstraintLayout, View.IOnTouchListener, View.IOnClickListener
    {
        private FloatingActionButton _layoutButton;
        private FloatingActionButton _ugcButton;
        private FloatingActionButton _praiseButton;
        private FloatingActionButton _userRequestButton;
        private FloatingActionButton _pollButton;
        /// <summary>
        /// Played on the main button when the menu opens or closes. Either can be null, which just
        /// skips the animation.
        /// </summary>
        private Animation _showAnimation, _hideAnimation;
        /// <summary>
        /// Offset from the finger's raw screen position to the view's X and Y, captured on Down and
        /// kept for the whole drag.
        /// </summary>
        private float _dX, _dY;
        private bool _showSubButtons = false;
        /// <summary>
        /// The last action seen, so that an Up can tell whether any Move happened since Down.
        /// </summary>
        private MotionEventActions _lastAction;
        /// <summary>
        /// Parent size cached from the last touch; it bounds where the view may be dragged.
        /// </summary>
        private int _width = 0, _height = 0;

        public MainContentFABView(Context context) : base(context)
        {
            // Inflating with attachToRoot true makes the layout's children direct children of this
            // view.
            LayoutInflater? inflater = (LayoutInflater?)Context?.GetSystemService(Context.LayoutInflaterService);
#pragma warning disable 612
            inflater?.Inflate(Resource.Layout.main_content_fab_view, this, true);
#pragma warning restore 612
        }

        public MainContentFABView(Context context, IAttributeSet? attrs) : base(context, attrs)
        {
            LayoutInflater? inflater = (LayoutInflater?)Context?.GetSystemService(Context.LayoutInflaterService);
#pragma warning disable 612
            inflater?.Inflate(Resource.Layout.main_content_fab_view, this, true);
#pragma warning restore 612
        }
 
        /// <summary>
        /// Each Init method finds one sub-button, styles it, and starts it hidden until
        /// ShowSubButtons runs.
        /// </summary>
        private void InitUgcButton()
        {
#pragma warning disable 618
            _ugcButton = FindViewById<FloatingActionButton>(Resource.Id.main_content_fab_ugc);
#pragma warning restore
            _ugcButton.FormatFab();
            _ugcButton.SetOnClickListener(this);
            _ugcButton.Hide();
        }

        private void InitPraiseButton()
        {
#pragma warning disable 618
            _praiseButton = FindViewById<FloatingActionButton>(Resource.Id.main_content_fab_praise);
#pragma warning restore
            _praiseButton.FormatFab();
            _praiseButton.SetOnClickListener(this);
            _praiseButton.Hide();
        }

        private void InitUserRequestButton()
        {
#pragma warning disable 618
            _userRequestButton = FindViewById<FloatingActionButton>(Resource.Id.main_content_fab_user_request);
#pragma warning restore
            _userRequestButton.FormatFab();
            _userRequestButton.SetOnClickListener(this);
            _userRequestButton.Hide();
        }

        /// <summary>
        /// Unlike the other sub-buttons, this one does not register this view as its click
        /// listener.
        /// </summary>
        private void InitFlashpollButton()
        {
#pragma warning disable 618
            _pollButton = FindViewById<FloatingActionButton>(Resource.Id.main_content_fab_poll);
#pragma warning restore
            _pollButton.FormatFab();
            _pollButton.Hide();
        }

        /// <summary>
        /// The null-conditional calls skip any sub-button field that was never assigned.
        /// </summary>
        private void ShowSubButtons()
        {
            if(_showAnimation != null) 
            {
                _layoutButton.StartAnimation(_showAnimation);
            }
            _praiseButton?.Show();
            _ugcButton?.Show();
            _userRequestButton?.Show();
            _pollButton?.Show();
            _showSubButtons = true;
        }

        public void HideSubButtons()
        {
            if (_hideAnimation != null)
            {
                _layoutButton.StartAnimation(_hideAnimation);
            }
            _praiseButton?.Hide();
            _ugcButton?.Hide();
            _userRequestButton?.Hide();
            _pollButton?.Hide();
            _showSubButtons = false;
        }

        public void OnClick(View v)
        {
            if (v.Id == _layoutButton.Id)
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
            else if (v.Id == _ugcButton?.Id)
            {
                Debug.WriteLine("Open Ugc Page");
            }
            else if (v.Id == _praiseButton?.Id)
            {
                Debug.WriteLine("Open Praise Page");
            }
            else if (v.Id == _pollButton?.Id)
            {
                Debug.WriteLine("Open Poll Page");
            }
            else if (v.Id == _userRequestButton?.Id)
            {
            }
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            View parent = (View)Parent;
            // Read again on every touch, so a resized or rotated parent gives the current bounds.
            if (_height != parent.Height || _width != parent.Width)
            {
                _height = parent.Height;
                _width = parent.Width;
            }
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    // Example: with the view at X 100 and the finger at raw X 130, _dX is -30.
                    // When the finger reaches 180, the view moves to 150 and keeps the same grip
                    // point.
                    _dX = this.GetX() - e.RawX;
                    _dY = this.GetY() - e.RawY;
                    _lastAction = MotionEventActions.Down;
                    // Returning true on Down claims the gesture, so Move and Up events follow.
                    return true;
                case MotionEventActions.Move:
                    var newX = e.RawX + _dX;
                    var newY = e.RawY + _dY;
                    // A move that would leave the parent is dropped entirely, so the view stops at
                    // the last position that was inside.
                    if (isInsideX(newX) && isInsideY(newY))
                    {
                        this.SetX(newX);
                        this.SetY(newY);

                    }
                    break;
                case MotionEventActions.Up:
                    // A release counts as a click in two cases: when only Down came before it, or
                    // when the gesture lasted under 200 ms even with some movement. The touched
                    // view is passed to OnClick.
                    if (_lastAction == MotionEventActions.Down || e.EventTime - e.DownTime < 200 /* ms */)
                    {
                        OnClick(v);
                    }
                    break;
            }
            _lastAction = e.Action;
            // Move and Up record the action and then return false.
            return false;
        }

        private bool isInsideX(float newX)
        {
            // The bounds are strict. With a parent width of 1000 and a view width of 200, newX
            // must lie strictly between 0 and 800, so a move to exactly 0 is rejected.
            return newX + Width < _width && newX > 0;
        }

        private bool isInsideY(float newY)
        {
            return newY + Height < _height && newY > 0;
        }

        /// <summary>
        /// Nulls both animations, and disposes and clears each button wrapper that is set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _showAnimation = null;
                _hideAnimation = null;

                if (_layoutButton != null)
                {
                    _layoutButton.Dispose();
                    _layoutButton = null;
                }

                if (_ugcButton != null)
                {
                    _ugcButton.Dispose();
                    _ugcButton = null;
                }

                if (_praiseButton != null)
                {
                    _praiseButton.Dispose();
                    _praiseButton = null;
                }

                if (_userRequestButton != null)
                {
                    _userRequestButton.Dispose();
                    _userRequestButton = null;
                }

                if (_pollButton != null)
                {
                    _pollButton.Dispose();
                    _pollButton = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
