// Stands in for AndroidX RecyclerView (AndroidX.RecyclerView.Widget): the list view, its adapter,
// holders, layout managers, decorations, scroll listeners and item touch helper. There is no screen:
// the view keeps its adapter and layout manager, the adapter tells its observers when data changes
// (the list keeps its rows' positions with it), a host may lay out its rows (LayOutItems: each 200 dp
// along a list as large as the screen, nothing being measured), draw the list (its decorations draw),
// scroll it to its end (ScrollToEnd) and swipe or drag a row (Swipe, Drag: the item touch helper
// attached runs its callback), and a method with nothing of its own to compute returns its default.
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    using View = Android.Views.View;

    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int Horizontal = 0;
        public const int Vertical = 1;

        readonly List<ItemDecoration> _decorations = new List<ItemDecoration>();
        readonly List<OnScrollListener> _scrollListeners = new List<OnScrollListener>();
        RecycledViewPool _pool;
        Adapter _adapter;
        LayoutManager _layout;
        List<ViewHolder> _shown = new List<ViewHolder>();
        bool _scrolled;
        readonly PositionsObserver _positions;

        public RecyclerView(Context context) : base(context) { _positions = new PositionsObserver(this); }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { _positions = new PositionsObserver(this); }
        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { _positions = new PositionsObserver(this); }
        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { _positions = new PositionsObserver(this); }

        public virtual Adapter GetAdapter() => _adapter;
        public virtual void SetAdapter(Adapter adapter)
        {
            _adapter?.UnregisterAdapterDataObserver(_positions);
            _adapter?.OnDetachedFromRecyclerView(this);
            _adapter = adapter;
            adapter?.OnAttachedToRecyclerView(this);
            adapter?.RegisterAdapterDataObserver(_positions);
        }
        public virtual void SwapAdapter(Adapter adapter, bool removeAndRecycleExistingViews) => SetAdapter(adapter);

        public virtual LayoutManager GetLayoutManager() => _layout;
        public virtual void SetLayoutManager(LayoutManager layout)
        {
            _layout = layout;
            if (layout != null) layout.RecyclerView = this;
        }

        public virtual bool HasFixedSize { get; set; }
        public virtual void SetItemAnimator(ItemAnimator animator) { }
        public virtual int ScrollState { get; protected set; }

        public virtual RecycledViewPool GetRecycledViewPool() => _pool ??= new RecycledViewPool();
        public virtual void SetRecycledViewPool(RecycledViewPool pool) => _pool = pool;

        public virtual int ItemDecorationCount => _decorations.Count;
        public virtual void AddItemDecoration(ItemDecoration decor) => _decorations.Add(decor);
        public virtual void AddItemDecoration(ItemDecoration decor, int index) => _decorations.Insert(index < 0 ? _decorations.Count : index, decor);
        public virtual void RemoveItemDecoration(ItemDecoration decor) => _decorations.Remove(decor);
        public virtual void RemoveItemDecorationAt(int index) => _decorations.RemoveAt(index);

        public virtual void AddOnScrollListener(OnScrollListener listener) => _scrollListeners.Add(listener);
        public virtual void RemoveOnScrollListener(OnScrollListener listener) => _scrollListeners.Remove(listener);
        public virtual void ClearOnScrollListeners() => _scrollListeners.Clear();

        public virtual void ScrollToPosition(int position) => _layout?.ScrollToPosition(position);
        public virtual void SmoothScrollToPosition(int position) => _layout?.ScrollToPosition(position);

        /// <summary>Tells the scroll listeners that the list moved by (dx, dy).</summary>
        public virtual void OnScrolled(int dx, int dy)
        {
            foreach (var l in _scrollListeners.ToArray()) l.OnScrolled(this, dx, dy);
        }

        public virtual void OnScrollStateChanged(int state)
        {
            ScrollState = state;
            foreach (var l in _scrollListeners.ToArray()) l.OnScrollStateChanged(this, state);
        }

        /// <summary>
        /// Lays out the list's rows as Android draws those on screen, for a host to look at and tap: a holder
        /// made and bound for each item, its positions set, its view placed after the one before.
        /// </summary>
        public IReadOnlyList<ViewHolder> LayOutItems()
        {
            var holders = new List<ViewHolder>();
            var across = _layout is LinearLayoutManager { Orientation: LinearLayoutManager.Horizontal };
            for (var i = 0; i < (_adapter?.ItemCount ?? 0); i++)
            {
                var type = _adapter.GetItemViewType(i);
                var holder = _adapter.OnCreateViewHolder(this, type);
                if (holder == null)
                    continue;
                holder.ItemViewType = type;
                holder.AdapterPosition = holder.BindingAdapterPosition = holder.LayoutPosition = holder.Position = i;
                _adapter.OnBindViewHolder(holder, i);
                var view = holder.ItemView;
                (view.Left, view.Top) = across ? (i * RowSize, 0) : (0, i * RowSize);
                (view.Right, view.Bottom) = across ? (view.Left + RowSize, Size(false)) : (Size(true), view.Top + RowSize);
                holders.Add(holder);
            }
            _shown = holders;
            return holders;
        }

        /// <summary>Whether it is on screen (its rows laid out, or a user scrolled it); the size of a row along the list, and of the list (as large as the screen unless laid out).</summary>
        internal bool OnScreen => _shown.Count > 0 || _scrolled;
        internal int RowSize => (int)(200 * Resources.DisplayMetrics.Density);
        internal int Size(bool across) => across ? (Width > 0 ? Width : Resources.DisplayMetrics.WidthPixels) : (Height > 0 ? Height : Resources.DisplayMetrics.HeightPixels);
        internal bool Shows(ViewHolder holder) => _shown.Contains(holder) && holder.AdapterPosition != NoPosition;

        public virtual ViewHolder FindViewHolderForAdapterPosition(int position) => _shown.FirstOrDefault(h => h.AdapterPosition == position);
        public virtual int GetChildAdapterPosition(View child) => _shown.FirstOrDefault(h => h.ItemView == child)?.AdapterPosition ?? NoPosition;
        public virtual int GetChildLayoutPosition(View child) => GetChildAdapterPosition(child);
        public virtual View FindChildViewUnder(float x, float y) => null;

        /// <summary>Draws the list: its decorations draw under its rows (an item touch helper draws the rows it moves).</summary>
        protected override void OnDraw(Canvas c)
        {
            foreach (var decoration in _decorations.ToArray()) decoration.OnDraw(c, this, new State { ItemCount = _adapter?.ItemCount ?? 0 });
        }

        /// <summary>
        /// A user's scroll of the list to its end, as a finger drags it: the scroll state goes to dragging, the
        /// layout manager shows the last rows and the scroll listeners are told how far it moved (nothing when
        /// its rows fit on the screen), then it comes to rest.
        /// </summary>
        public void ScrollToEnd()
        {
            _scrolled = true;
            OnScrollStateChanged(ScrollStateDragging);
            var moved = _layout?.ScrollToEnd() ?? 0;
            if (moved != 0)
                OnScrolled(_layout.CanScrollHorizontally() ? moved : 0, _layout.CanScrollHorizontally() ? 0 : moved);
            OnScrollStateChanged(ScrollStateIdle);
        }

        /// <summary>A user's swipe of a row (ItemTouchHelper.Left or Right): the first item touch helper attached that lets it go that way takes it.</summary>
        public bool Swipe(ViewHolder row, int direction) => _decorations.OfType<ItemTouchHelper>().ToList().Any(h => h.Swipe(row, direction));

        /// <summary>A user's drag of a row to another's place: the first item touch helper attached that lets it move takes it.</summary>
        public bool Drag(ViewHolder row, int to) => _decorations.OfType<ItemTouchHelper>().ToList().Any(h => h.Drag(row, to));

        /// <summary>Keeps the rows' positions with the adapter's changes, as Android does until its next layout: a removed row has none.</summary>
        sealed class PositionsObserver : AdapterDataObserver
        {
            readonly RecyclerView _list;
            public PositionsObserver(RecyclerView list) { _list = list; }
            void Offset(Func<int, int> position)
            {
                foreach (var h in _list._shown) h.AdapterPosition = h.BindingAdapterPosition = h.LayoutPosition = h.Position = h.AdapterPosition == NoPosition ? NoPosition : position(h.AdapterPosition);
            }
            public override void OnChanged() => Offset(_ => NoPosition);
            public override void OnItemRangeChanged(int positionStart, int itemCount) { }
            public override void OnItemRangeInserted(int positionStart, int itemCount) => Offset(p => p >= positionStart ? p + itemCount : p);
            public override void OnItemRangeRemoved(int positionStart, int itemCount) => Offset(p => p < positionStart ? p : p < positionStart + itemCount ? NoPosition : p - itemCount);
            public override void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount)
                => Offset(p => p == fromPosition ? toPosition : fromPosition < toPosition && p > fromPosition && p <= toPosition ? p - 1 : toPosition < fromPosition && p >= toPosition && p < fromPosition ? p + 1 : p);
        }


        public class State : Java.Lang.Object
        {
            public int ItemCount { get; set; }
        }

        public class Recycler : Java.Lang.Object
        {
            public virtual void Clear() { }
        }

        public class RecycledViewPool : Java.Lang.Object
        {
            readonly Dictionary<int, int> _max = new Dictionary<int, int>();
            public virtual void Clear() { }
            public virtual void SetMaxRecycledViews(int viewType, int max) => _max[viewType] = max;
        }

        public abstract class AdapterDataObserver : Java.Lang.Object
        {
            protected AdapterDataObserver() { }
            protected AdapterDataObserver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public virtual void OnChanged() { }
            public virtual void OnItemRangeChanged(int positionStart, int itemCount) => OnChanged();
            public virtual void OnItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) => OnItemRangeChanged(positionStart, itemCount);
            public virtual void OnItemRangeInserted(int positionStart, int itemCount) => OnChanged();
            public virtual void OnItemRangeRemoved(int positionStart, int itemCount) => OnChanged();
            public virtual void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount) => OnChanged();
        }

        public abstract class Adapter : Java.Lang.Object
        {
            readonly List<AdapterDataObserver> _observers = new List<AdapterDataObserver>();

            protected Adapter() { }
            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);
            public virtual int GetItemViewType(int position) => 0;
            public virtual long GetItemId(int position) => NoPosition;
            public bool HasStableIds { get; set; }
            public virtual void OnViewRecycled(Java.Lang.Object holder) { }
            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder) { }
            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder) { }
            public virtual bool OnFailedToRecycleView(Java.Lang.Object holder) => false;
            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }

            public virtual void RegisterAdapterDataObserver(AdapterDataObserver observer) => _observers.Add(observer);
            public virtual void UnregisterAdapterDataObserver(AdapterDataObserver observer) => _observers.Remove(observer);

            AdapterDataObserver[] Observers => _observers.ToArray();
            public void NotifyDataSetChanged() { foreach (var o in Observers) o.OnChanged(); }
            public void NotifyItemChanged(int position) { foreach (var o in Observers) o.OnItemRangeChanged(position, 1); }
            public void NotifyItemChanged(int position, Java.Lang.Object payload) { foreach (var o in Observers) o.OnItemRangeChanged(position, 1, payload); }
            public void NotifyItemRangeChanged(int positionStart, int itemCount) { foreach (var o in Observers) o.OnItemRangeChanged(positionStart, itemCount); }
            public void NotifyItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) { foreach (var o in Observers) o.OnItemRangeChanged(positionStart, itemCount, payload); }
            public void NotifyItemInserted(int position) { foreach (var o in Observers) o.OnItemRangeInserted(position, 1); }
            public void NotifyItemRangeInserted(int positionStart, int itemCount) { foreach (var o in Observers) o.OnItemRangeInserted(positionStart, itemCount); }
            public void NotifyItemRemoved(int position) { foreach (var o in Observers) o.OnItemRangeRemoved(position, 1); }
            public void NotifyItemRangeRemoved(int positionStart, int itemCount) { foreach (var o in Observers) o.OnItemRangeRemoved(positionStart, itemCount); }
            public void NotifyItemMoved(int fromPosition, int toPosition) { foreach (var o in Observers) o.OnItemRangeMoved(fromPosition, toPosition, 1); }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }
            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public View ItemView { get; set; }
            public int AdapterPosition { get; internal set; } = NoPosition;
            public int BindingAdapterPosition { get; internal set; } = NoPosition;
            public int LayoutPosition { get; internal set; } = NoPosition;
            public int Position { get; internal set; } = NoPosition;
            public int ItemViewType { get; internal set; }
            public long ItemId { get; internal set; } = NoPosition;
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            protected ItemDecoration() { }
            protected ItemDecoration(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state) { }
            public virtual void OnDraw(Canvas c, RecyclerView parent, State state) { }
            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state) { }
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            protected OnScrollListener() { }
            protected OnScrollListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
        }

        public interface IOnItemTouchListener : IJavaObject
        {
            bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e);
            void OnTouchEvent(RecyclerView rv, MotionEvent e);
            void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept);
        }

        public abstract class ItemAnimator : Java.Lang.Object { }

        public abstract class OnFlingListener : Java.Lang.Object
        {
            public abstract bool OnFling(int velocityX, int velocityY);
        }

        public abstract class SmoothScroller : Java.Lang.Object
        {
            public int TargetPosition { get; set; } = NoPosition;
        }

        public class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            protected LayoutManager() { }
            protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            internal RecyclerView RecyclerView;
            public virtual int ChildCount => 0;
            public virtual int ItemCount => RecyclerView?.GetAdapter()?.ItemCount ?? 0;
            public virtual int Width => RecyclerView?.Width ?? 0;
            public virtual int Height => RecyclerView?.Height ?? 0;
            public virtual int PaddingLeft => RecyclerView?.PaddingLeft ?? 0;
            public virtual int PaddingRight => RecyclerView?.PaddingRight ?? 0;
            public virtual int PaddingTop => RecyclerView?.PaddingTop ?? 0;
            public virtual int PaddingBottom => RecyclerView?.PaddingBottom ?? 0;
            public virtual View GetChildAt(int index) => null;
            public virtual View FindViewByPosition(int position) => RecyclerView?.FindViewHolderForAdapterPosition(position)?.ItemView;
            /// <summary>Scrolls to show its last rows, as a user's scroll to the end; how far it moved, in pixels (less than 0 up or left, where a reversed layout has its end).</summary>
            internal virtual int ScrollToEnd() => 0;
            public virtual int GetPosition(View view) => NoPosition;
            public virtual void ScrollToPosition(int position) { }
            public virtual void SmoothScrollToPosition(RecyclerView recyclerView, State state, int position) => ScrollToPosition(position);
            public virtual void StartSmoothScroll(SmoothScroller smoothScroller) { if (smoothScroller != null) ScrollToPosition(smoothScroller.TargetPosition); }
            public virtual bool CanScrollVertically() => false;
            public virtual bool CanScrollHorizontally() => false;
            public virtual void OnLayoutChildren(Recycler recycler, State state) { }
            public virtual void OnItemsChanged(RecyclerView recyclerView) { }
            public virtual bool SupportsPredictiveItemAnimations() => false;
            public virtual void OnDetachedFromWindow(RecyclerView view, Recycler recycler) { }
            public virtual Android.OS.IParcelable OnSaveInstanceState() => null;
            public virtual void OnRestoreInstanceState(Android.OS.IParcelable state) { }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        int _first = RecyclerView.NoPosition;

        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Context = context;
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }
        public LinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context) { }
        protected LinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected Context Context { get; }
        public virtual int Orientation { get; set; }
        public virtual bool ReverseLayout { get; set; }
        public virtual bool StackFromEnd { get; set; }

        public override bool CanScrollVertically() => Orientation == Vertical;
        public override bool CanScrollHorizontally() => Orientation == Horizontal;

        public override void ScrollToPosition(int position) => _first = position;
        public virtual void ScrollToPositionWithOffset(int position, int offset) => _first = position;

        /// <summary>The position last scrolled to, while it is one the adapter has.</summary>
        int First => _first >= 0 && _first < ItemCount ? _first : (ItemCount > 0 ? 0 : RecyclerView.NoPosition);
        /// <summary>
        /// The rows shown from there: as many as the list holds once on screen (the last maybe in part, or only
        /// those shown whole), before that the one scrolled to.
        /// </summary>
        int Last(bool whole)
        {
            if (First < 0 || RecyclerView?.OnScreen != true)
                return First;
            var rows = (double)RecyclerView.Size(Orientation == Horizontal) / RecyclerView.RowSize;
            return Math.Max(First, Math.Min(ItemCount, First + (int)(whole ? Math.Floor(rows) : Math.Ceiling(rows))) - 1);
        }
        public virtual int FindFirstVisibleItemPosition() => First;
        public virtual int FindFirstCompletelyVisibleItemPosition() => First;
        public virtual int FindLastVisibleItemPosition() => Last(false);
        public virtual int FindLastCompletelyVisibleItemPosition() => Last(true);
        public override int ChildCount => First < 0 ? 0 : Last(false) - First + 1;

        internal override int ScrollToEnd()
        {
            var from = First;
            if (from < 0 || RecyclerView?.OnScreen != true)
                return 0;
            _first = Math.Max(0, ItemCount - (Last(true) - First + 1));
            return (First - from) * RecyclerView.RowSize * (ReverseLayout ? -1 : 1);
        }
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount) : base(context) { SpanCount = spanCount; }
        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout) { SpanCount = spanCount; }
        public GridLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { SpanCount = 1; }
        protected GridLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual int SpanCount { get; set; }
        public virtual void SetSpanSizeLookup(SpanSizeLookup lookup) => _lookup = lookup;
        SpanSizeLookup _lookup;

        public abstract class SpanSizeLookup : Java.Lang.Object
        {
            protected SpanSizeLookup() { }
            protected SpanSizeLookup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public abstract int GetSpanSize(int position);
        }

        public class LayoutParams : RecyclerView.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
        }
    }

    public class StaggeredGridLayoutManager : RecyclerView.LayoutManager
    {
        public StaggeredGridLayoutManager(int spanCount, int orientation) { SpanCount = spanCount; Orientation = orientation; }
        public virtual int SpanCount { get; set; }
        public virtual int Orientation { get; set; }
    }

    public class DefaultItemAnimator : RecyclerView.ItemAnimator
    {
        public virtual bool SupportsChangeAnimations { get; set; } = true;
    }

    public class LinearSmoothScroller : RecyclerView.SmoothScroller
    {
        public const int SNAP_TO_START = -1;
        public LinearSmoothScroller(Context context) { }
        protected LinearSmoothScroller(IntPtr javaReference, JniHandleOwnership transfer) { }
        protected virtual int VerticalSnapPreference => 0;
        protected virtual int CalculateTimeForScrolling(int dx) => (int)Math.Ceiling(Math.Abs(dx) * 25f / 160);
        protected virtual float CalculateSpeedPerPixel(DisplayMetrics displayMetrics) => 25f / Math.Max(1, (int?)displayMetrics?.DensityDpi ?? 160);
    }

    public abstract class SnapHelper : RecyclerView.OnFlingListener
    {
        RecyclerView _attached;
        public virtual void AttachToRecyclerView(RecyclerView recyclerView) => _attached = recyclerView;
        public virtual View FindSnapView(RecyclerView.LayoutManager layoutManager) => null;
        public override bool OnFling(int velocityX, int velocityY) => false;
    }

    public class PagerSnapHelper : SnapHelper { }
    public class LinearSnapHelper : SnapHelper { }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;
        public DividerItemDecoration(Context context, int orientation) { Orientation = orientation; }
        public int Orientation { get; set; }
        public Android.Graphics.Drawables.Drawable Drawable { get; set; }
    }

    public class ItemTouchHelper : RecyclerView.ItemDecoration
    {
        public const int Up = 1;
        public const int Down = 2;
        public const int Left = 4;
        public const int Right = 8;
        public const int Start = 16;
        public const int End = 32;
        public const int ActionStateIdle = 0;
        public const int ActionStateSwipe = 1;
        public const int ActionStateDrag = 2;

        readonly Callback _callback;
        RecyclerView _attached;
        /// <summary>The rows swiped out, drawn where they went until the list lets them go.</summary>
        readonly List<(RecyclerView.ViewHolder row, float dX)> _swiped = new List<(RecyclerView.ViewHolder, float)>();

        public ItemTouchHelper(Callback callback) { _callback = callback; }

        public virtual void AttachToRecyclerView(RecyclerView recyclerView)
        {
            if (_attached == recyclerView) return;
            _attached?.RemoveItemDecoration(this);
            _attached = recyclerView;
            recyclerView?.AddItemDecoration(this);
        }

        public virtual void StartDrag(RecyclerView.ViewHolder viewHolder) { }

        /// <summary>The directions the callback lets the row move in an action state, Start and End read as Left and Right.</summary>
        int Flags(RecyclerView.ViewHolder row, int actionState)
        {
            var flags = _callback.GetMovementFlags(_attached, row);
            var relative = flags & 0x303030;
            return ((flags & ~relative) | (relative >> 2)) >> (actionState * 8) & 0xFF;
        }

        /// <summary>
        /// A swipe of a row (Left or Right) the callback lets it make, as a finger flings it: picked up, moved
        /// half across (drawn by the callback), let go fast enough to escape or past the callback's threshold, it
        /// goes out and the callback is told it was swiped; else it comes back.
        /// </summary>
        internal bool Swipe(RecyclerView.ViewHolder row, int direction)
        {
            if (_attached == null || (Flags(row, ActionStateSwipe) & direction) == 0)
                return false;
            var width = _attached.Size(true) * (direction == Left ? -1 : 1);
            var density = _attached.Resources.DisplayMetrics.Density;
            _callback.OnSelectedChanged(row, ActionStateSwipe);
            foreach (var part in new[] { 0.25f, 0.5f })
                _callback.OnChildDraw(new Canvas(), _attached, row, width * part, 0, ActionStateSwipe, true);
            // The finger crossed half the row in a tenth of a second.
            var velocity = Math.Min(Math.Abs(width) * 5f, _callback.GetSwipeVelocityThreshold(800 * density));
            var gone = velocity >= _callback.GetSwipeEscapeVelocity(120 * density) || Math.Abs(width * 0.5f) > Math.Abs(width) * _callback.GetSwipeThreshold(row);
            _callback.OnSelectedChanged(null, ActionStateIdle);
            _callback.OnChildDraw(new Canvas(), _attached, row, gone ? width : 0, 0, ActionStateSwipe, false);
            if (!gone)
            {
                _callback.ClearView(_attached, row);
                return true;
            }
            _swiped.Add((row, width));
            _callback.OnSwiped(row, direction);
            return true;
        }

        /// <summary>
        /// A drag of a row to another's place, the way the callback lets it go: picked up by a long press (the
        /// callback's default), moved over each row on the way, which the callback is asked to let it take; it
        /// stops where it is refused, then is let go.
        /// </summary>
        internal bool Drag(RecyclerView.ViewHolder row, int to)
        {
            // Toward the list's start (up or left) or its end.
            var way = to < row.AdapterPosition ? Up | Left : Down | Right;
            if (_attached == null || (Flags(row, ActionStateDrag) & way) == 0)
                return false;
            _callback.OnSelectedChanged(row, ActionStateDrag);
            while (row.AdapterPosition != to)
            {
                var next = row.AdapterPosition + Math.Sign(to - row.AdapterPosition);
                var target = _attached.FindViewHolderForAdapterPosition(next);
                if (target == null)
                    break;
                _callback.OnChildDraw(new Canvas(), _attached, row, target.ItemView.Left - row.ItemView.Left, target.ItemView.Top - row.ItemView.Top, ActionStateDrag, true);
                if (!_callback.OnMove(_attached, row, target) || row.AdapterPosition != next)
                    break;
            }
            _callback.OnSelectedChanged(null, ActionStateIdle);
            _callback.ClearView(_attached, row);
            return true;
        }

        /// <summary>Draws the rows swiped out where they went, through the callback; those the list no longer shows are let go.</summary>
        public override void OnDraw(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            foreach (var (row, dX) in _swiped.ToList())
            {
                if (parent.Shows(row))
                {
                    _callback.OnChildDraw(c, parent, row, dX, 0, ActionStateSwipe, false);
                    continue;
                }
                _swiped.Remove((row, dX));
                _callback.ClearView(parent, row);
            }
        }

        public abstract class Callback : Java.Lang.Object
        {
            protected Callback() { }
            protected Callback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);
            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);
            public virtual float GetSwipeThreshold(RecyclerView.ViewHolder viewHolder) => 0.5f;
            public virtual float GetSwipeEscapeVelocity(float defaultValue) => defaultValue;
            public virtual float GetSwipeVelocityThreshold(float defaultValue) => defaultValue;
            /// <summary>By default the row follows the finger.</summary>
            public virtual void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
            {
                viewHolder.ItemView.TranslationX = dX;
                viewHolder.ItemView.TranslationY = dY;
            }
            public virtual int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => 0;
            public virtual void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState) { }
            /// <summary>By default the row is put back in its place.</summary>
            public virtual void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
            {
                viewHolder.ItemView.TranslationX = 0;
                viewHolder.ItemView.TranslationY = 0;
            }
            /// <summary>One byte of directions per action state (idle, swipe, drag), as Android packs them.</summary>
            public static int MakeMovementFlags(int dragFlags, int swipeFlags) => (swipeFlags | dragFlags) | (swipeFlags << 8) | (dragFlags << 16);
        }

        public abstract class SimpleCallback : Callback
        {
            protected SimpleCallback(int dragDirs, int swipeDirs) { DefaultDragDirs = dragDirs; DefaultSwipeDirs = swipeDirs; }
            protected SimpleCallback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            int DefaultDragDirs { get; }
            int DefaultSwipeDirs { get; }
            public virtual int GetSwipeDirs(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => DefaultSwipeDirs;
            public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => MakeMovementFlags(DefaultDragDirs, GetSwipeDirs(recyclerView, viewHolder));
        }
    }

    /// <summary>The app imports it statically and names nothing of it.</summary>
    public class AsyncListDiffer : Java.Lang.Object { }
}

