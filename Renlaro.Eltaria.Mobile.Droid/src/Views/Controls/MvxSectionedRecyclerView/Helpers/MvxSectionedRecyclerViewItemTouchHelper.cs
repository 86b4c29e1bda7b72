/*
 * Adds swipe-to-reveal buttons to RecyclerView rows: a row swiped left or right slides aside, and
 * the buttons registered for that direction are painted in the space it uncovers. The constructor
 * hooks three things to the same RecyclerView: this object as its touch listener, a
 * GestureDetector fed from that listener, and an ItemTouchHelper driven by this callback.
 * _swipedPosition holds the one row left open. When another row is swiped, or a touch lands above
 * or below the open row, the old position goes into _recoverQueue and RecoverSwipedItem asks the
 * adapter to rebind it. A confirmed single tap is offered to the buttons, which decide from its
 * coordinates whether it hit them.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.Extensions;
using Eltaria.Mobile.Common.Extensions;
using Object = Java.Lang.Object;
using Rect = Android.Graphics.Rect;
using RectF = Android.Graphics.RectF;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.Helpers
{
    /// <summary>
    /// T only flows into UnderlyingButton&lt;T&gt;; this class never reads a T value itself.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.mvxsectionedrecyclerview.helpers.MvxSectionedRecyclerViewItemTouchHelper")]
    public class MvxSectionedRecyclerViewItemTouchHelper<T> : ItemTouchHelper.SimpleCallback, View.IOnTouchListener,
        GestureDetector.IOnGestureListener,
        GestureDetector.IOnDoubleTapListener
    {
        /// <summary>
        /// Width of one button in dp; the draw methods multiply it by the display density, so at
        /// density 2 each button spans 160 px when the row is fully swiped.
        /// </summary>
        public const int ButtonWidth = 80;

        private readonly RecyclerView _recyclerView;
        /// <summary>
        /// Buttons keyed by ItemTouchHelper.Left or ItemTouchHelper.Right. List order is the order
        /// in which buttons are laid out, starting at the outer edge of the uncovered area and
        /// moving inward.
        /// </summary>
        private readonly IDictionary<int, List<UnderlyingButton<T>>> _buttons;
        private readonly GestureDetector _gestureDetector;
        /// <summary>
        /// Positions of rows that were open and must be redrawn closed; it can receive -1, which
        /// the drain skips.
        /// </summary>
        private readonly Queue<int> _recoverQueue;
        private readonly Context _context;

        /// <summary>
        /// Handed to ItemTouchHelper as the swipe threshold; it is 0.5 until the first swipe, then
        /// OnSwiped replaces it.
        /// </summary>
        private float _swipeThreshold = 0.5f;
        /// <summary>
        /// Adapter position of the row currently left open, or a negative value when none is open.
        /// </summary>
        private int _swipedPosition = -1;

        /// <summary>
        /// Base directions mean no drag and swipe both ways. The listener passed to GestureDetector
        /// also implements IOnDoubleTapListener, which Android's GestureDetector picks up so that
        /// OnSingleTapConfirmed is called.
        /// </summary>
        public MvxSectionedRecyclerViewItemTouchHelper(Context context, RecyclerView recyclerView,
            IDictionary<int, List<UnderlyingButton<T>>> buttons) : base(0, ItemTouchHelper.Left | ItemTouchHelper.Right)
        {
            _context = context;
            _recyclerView = recyclerView;
            _buttons = buttons;
            _recyclerView.SetOnTouchListener(this);
            _gestureDetector = new GestureDetector(context, this);
            _recoverQueue = new Queue<int>();

            AttachSwipe();
        }

        /// <summary>
        /// Sets only the base drag and swipe directions; the RecyclerView, button map, detector and
        /// queue stay null, and nothing is attached.
        /// </summary>
        protected MvxSectionedRecyclerViewItemTouchHelper(int dragDirs, int swipeDirs) : base(dragDirs, swipeDirs)
        {
        }

        /// <summary>
        /// Rows are never reordered; the drag directions are 0 anyway.
        /// </summary>
        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder,
            RecyclerView.ViewHolder target)
        {
            return false;
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            var pos = viewHolder.AdapterPosition;

            // When a different row is swiped, the previously open row (or -1 on the first swipe)
            // is queued for closing; swiping the same row again queues nothing.
            if (_swipedPosition != pos)
                _recoverQueue.Enqueue(_swipedPosition);

            _swipedPosition = pos;
            // _buttons.Count counts direction entries, not buttons: with both Left and Right
            // registered, the threshold becomes 2 * 80 = 160.
            _swipeThreshold = _buttons.Count * ButtonWidth;
            RecoverSwipedItem();
        }

        public override int GetSwipeDirs(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            // Which directions a row may be swiped in is decided by the GetSwipeableDirections
            // extension on the button map.
            return _buttons.Safe().GetSwipeableDirections(viewHolder);
        }

        public override float GetSwipeThreshold(RecyclerView.ViewHolder viewHolder)
        {
            return _swipeThreshold;
        }

        /// <summary>
        /// ItemTouchHelper treats this as the minimum fling velocity that counts as a swipe, so a
        /// tenth of the default lets a slow flick qualify.
        /// </summary>
        public override float GetSwipeEscapeVelocity(float defaultValue)
        {
            return 0.1f * defaultValue;
        }

        public override float GetSwipeVelocityThreshold(float defaultValue)
        {
            // Caps the velocity ItemTouchHelper computes for pointer movement at five times the
            // default.
            return 5.0f * defaultValue;
        }

        public override void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder,
            float dX, float dY, int actionState, bool isCurrentlyActive)
        {
            var pos = viewHolder.AdapterPosition;

            // AdapterPosition is negative when the holder is no longer tied to an adapter row;
            // that clears the open-row marker, and nothing is drawn.
            if (pos < 0)
            {
                _swipedPosition = pos;
                return;
            }

            if (actionState == ItemTouchHelper.ActionStateSwipe)
            {
                // A negative dX means the row moves left, revealing the Left buttons on its right
                // side. If the map has no entry for the direction, the method returns without
                // drawing and without calling base, so the row is not translated.
                if (dX < 0)
                {
                    if (_buttons.TryGetValue(ItemTouchHelper.Left, out var buttons))
                    {
                        DrawLeftButtons(c, viewHolder, buttons, pos, dX);
                        return;
                    }
                }
                else
                {
                    if (_buttons.TryGetValue(ItemTouchHelper.Right, out var buttons))
                    {
                        DrawRightButtons(c, viewHolder, buttons, pos, dX);
                        return;
                    }
                }
            }
            else
            {
                // Idle and drag states keep the default drawing.
                base.OnChildDraw(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive);
            }
        }

        /// <summary>
        /// Runs under a lock on this instance. Each queued non-negative position goes to
        /// NotifyItemChanged so that the adapter rebinds that row; -1 entries, which come from the
        /// initial _swipedPosition, are dropped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void RecoverSwipedItem()
        {
            while (_recoverQueue.Count != 0)
            {
                var pos = _recoverQueue.Dequeue();
                if (pos > -1)
                {
                    _recyclerView.GetAdapter().NotifyItemChanged(pos);
                }
            }
        }

        private void DrawLeftButtons(Canvas c, RecyclerView.ViewHolder viewHolder, List<UnderlyingButton<T>> buttons,
            int pos, float dX)
        {
            var itemView = viewHolder.ItemView;

            // Rescales dX, which ranges up to the row width, so that a full swipe moves the row by
            // count * ButtonWidth dp. Example: width 1080 px, density 2, two buttons and dX -540
            // give -540 * 2 * 80 * 2 / 1080 = -160 px.
            float translationX = dX * buttons.Count * ButtonWidth * _context.Resources.DisplayMetrics.Density /
                                 itemView.Width;
            itemView.TranslationX = translationX;

            float right = itemView.Right;
            // Each button gets an equal share of the uncovered width; in the example that is 160 /
            // 2 = 80 px.
            var dButtonWidth = -1 * translationX / buttons.Count;

            // Buttons are placed from the row's right edge leftwards, with the first in the list
            // at the edge: [Right-80, Right], then [Right-160, Right-80].
            foreach (UnderlyingButton<T> button in buttons)
            {
                var left = right - dButtonWidth;
                button.OnDraw(c, new RectF(left, itemView.Top, right, itemView.Bottom), pos);
                right = left;
            }
        }

        private void DrawRightButtons(Canvas c, RecyclerView.ViewHolder viewHolder, List<UnderlyingButton<T>> buttons,
            int pos, float dX)
        {
            var itemView = viewHolder.ItemView;

            // Same scaling as DrawLeftButtons, but dX is positive, so the row moves right.
            float translationX = dX * buttons.Count * ButtonWidth * _context.Resources.DisplayMetrics.Density /
                                 itemView.Width;
            itemView.TranslationX = translationX;

            float left = itemView.Left;
            var dButtonWidth = translationX / buttons.Count;

            // Buttons run from the row's left edge rightwards, with the first in the list at the
            // edge.
            foreach (UnderlyingButton<T> button in buttons)
            {
                var right = left + dButtonWidth;
                button.OnDraw(c, new RectF(left, itemView.Top, right, itemView.Bottom), pos);
                left = right;
            }
        }

        public void AttachSwipe()
        {
            // Each call creates and attaches a new ItemTouchHelper that uses this callback.
            new ItemTouchHelper(this).AttachToRecyclerView(_recyclerView);
        }

        /// <summary>
        /// Always returns false, so the RecyclerView keeps its normal scrolling and swipe handling;
        /// this listener only watches the events.
        /// </summary>
        public bool OnTouch(View view, MotionEvent e)
        {
            if (_swipedPosition < 0)
                return false;

            var viewHolder = _recyclerView.FindViewHolderForAdapterPosition(_swipedPosition);

            // The open row has scrolled out of the laid-out range or is no longer bound, so it is
            // no longer tracked.
            if (viewHolder == null)
            {
                _swipedPosition = -1;
                return false;
            }

            // Raw coordinates are screen-based, like the global visible rect. Only the vertical
            // band is compared, so a touch anywhere across the row's height counts as inside it.
            Point point = new Point((int)e.RawX, (int)e.RawY);

            var swipedItem = viewHolder.ItemView;
            Rect rect = new Rect();
            swipedItem.GetGlobalVisibleRect(rect);

            if (e.Action == MotionEventActions.Down || e.Action == MotionEventActions.Up ||
                e.Action == MotionEventActions.Move)
            {
                if (rect.Top < point.Y && rect.Bottom > point.Y)
                    _gestureDetector.OnTouchEvent(e);
                else
                {
                    // A down, move or up event above or below the open row closes it.
                    _recoverQueue.Enqueue(_swipedPosition);
                    _swipedPosition = -1;
                    RecoverSwipedItem();
                }
            }

            return false;
        }

        /// <summary>
        /// Of the gesture callbacks, only OnSingleTapConfirmed acts; the rest consume nothing.
        /// </summary>
        public bool OnDown(MotionEvent e)
        {
            return false;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            return false;
        }

        public void OnLongPress(MotionEvent e)
        {
        }

        public bool OnScroll(MotionEvent e1,
            MotionEvent e2, float distanceX, float distanceY)
        {
            return false;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return false;
        }

        public bool OnDoubleTap(MotionEvent e)
        {
            return false;
        }

        public bool OnDoubleTapEvent(MotionEvent e)
        {
            return false;
        }

        public bool OnSingleTapConfirmed(MotionEvent e)
        {
            // GetX and GetY are relative to the RecyclerView, since the event arrives through its
            // touch listener. Every button of every direction is offered the tap until one reports
            // a hit, and the tap is reported as consumed either way.
            foreach (var button in _buttons.Safe().Values.SelectMany(v => v).ToList())
            {
                if (button.OnClick(e.GetX(), e.GetY()))
                    break;
            }

            return true;
        }
    }
}
