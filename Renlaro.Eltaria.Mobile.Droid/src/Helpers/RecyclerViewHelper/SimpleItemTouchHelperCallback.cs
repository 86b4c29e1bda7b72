using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper
{
    /// <summary>
    /// Lets the user reorder a list by dragging its items, up and down or, for a horizontal list,
    /// sideways, and, once a swipe drawable is set, remove an item by swiping it away. Moves and
    /// removals are handed to the adapter.
    /// </summary>
    public class SimpleItemTouchHelperCallback : ItemTouchHelper.Callback
    {
        private readonly IItemTouchHelperAdapter _adapter;
        private readonly bool _allowMoveVertical;
        private Drawable _swipeIcon;
        private ColorDrawable _swipeBackground;

        public SimpleItemTouchHelperCallback(IItemTouchHelperAdapter adapter, bool allowMoveVertical)
        {
            _adapter = adapter;
            _allowMoveVertical = allowMoveVertical;
        }

        /// <summary>
        /// The icon and background shown behind an item being swiped; without them items cannot be
        /// swiped.
        /// </summary>
        public void SetSwipeDrawable(Drawable icon, ColorDrawable background)
        {
            _swipeIcon = icon;
            _swipeBackground = background;
        }

        public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            var dragFlags = _allowMoveVertical
                ? ItemTouchHelper.Up | ItemTouchHelper.Down
                : ItemTouchHelper.Start | ItemTouchHelper.End;
            var swipeFlags = _swipeBackground != null ? ItemTouchHelper.Start | ItemTouchHelper.End : 0;
            return MakeMovementFlags(dragFlags, swipeFlags);
        }

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            return _adapter.OnItemMove(viewHolder.AdapterPosition, target.AdapterPosition);
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            _adapter.OnItemDismiss(viewHolder.AdapterPosition);
        }

        public override void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
        {
            if (actionState != ItemTouchHelper.ActionStateIdle && viewHolder is IItemTouchHelperViewHolder itemViewHolder)
            {
                itemViewHolder.OnItemSelected();
            }

            base.OnSelectedChanged(viewHolder, actionState);
        }

        public override void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            base.ClearView(recyclerView, viewHolder);

            if (viewHolder is IItemTouchHelperViewHolder itemViewHolder)
            {
                itemViewHolder.OnItemClear();
            }
        }

        /// <summary>
        /// While an item is swiped, the uncovered part of its row shows the swipe background with
        /// the icon centred vertically at its edge.
        /// </summary>
        public override void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
        {
            if (actionState == ItemTouchHelper.ActionStateSwipe && _swipeBackground != null && dX != 0)
            {
                var itemView = viewHolder.ItemView;
                var left = dX > 0 ? itemView.Left : itemView.Right + (int)dX;
                var right = dX > 0 ? itemView.Left + (int)dX : itemView.Right;
                _swipeBackground.SetBounds(left, itemView.Top, right, itemView.Bottom);
                _swipeBackground.Draw(c);

                if (_swipeIcon != null)
                {
                    var iconHeight = _swipeIcon.IntrinsicHeight;
                    var iconWidth = _swipeIcon.IntrinsicWidth;
                    var margin = (itemView.Bottom - itemView.Top - iconHeight) / 2;
                    var iconTop = itemView.Top + margin;
                    var iconLeft = dX > 0 ? itemView.Left + margin : itemView.Right - margin - iconWidth;
                    _swipeIcon.SetBounds(iconLeft, iconTop, iconLeft + iconWidth, iconTop + iconHeight);
                    _swipeIcon.Draw(c);
                }
            }

            base.OnChildDraw(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive);
        }
    }
}
