/*
 * Base RecyclerView adapter that takes its rows from a database cursor, where adapter position n
 * is cursor row n. Before calling the abstract OnBindViewHolder and GetItemViewType overloads, the
 * public overrides move the cursor to the requested row. Those overloads then read the current row
 * without moving the cursor. Item ids come from the "_id" column, and SwapCursor keeps the cursor,
 * that column's index and the change notifications in step.
 */
using Android.Database;
using Java.Lang;
using Exception = Java.Lang.Exception;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Adapter
{
    public abstract class RecyclerViewCursorAdapter : RecyclerView.Adapter
    {
        ICursor _cursor;
        int _rowIdColumn;

        protected RecyclerViewCursorAdapter(ICursor c)
        {
            // Stable ids are declared here because GetItemId returns each row's "_id" value.
            HasStableIds = true;
            SwapCursor(c);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // A null or closed cursor throws a Java exception here, although ItemCount reports 0
            // in that state.
            if (!IsDataValid(_cursor))
            {
                throw new Exception("Cannot bind view holder when cursor is in invalid state.");
            }
            if (!_cursor.MoveToPosition(position))
            {
                throw new Exception("Could not move cursor to position " + position + " when trying to bind view holder");
            }
            OnBindViewHolder(holder, _cursor);
        }

        public override int GetItemViewType(int position)
        {
            if (!_cursor.MoveToPosition(position))
            {
                throw new Exception("Could not move cursor to position " + position + " when trying to get item view type.");
            }
            return GetItemViewType(position, _cursor);
        }

        protected abstract void OnBindViewHolder(RecyclerView.ViewHolder holder, ICursor cursor);

        protected abstract int GetItemViewType(int position, ICursor cursor);

        /// <summary>
        /// A null or closed cursor counts as empty, so the list shows no rows rather than failing.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (IsDataValid(_cursor))
                {
                    return _cursor.Count;
                }
                return 0;
            }
        }

        public override long GetItemId(int position)
        {
            if (!IsDataValid(_cursor))
            {
                throw new Exception("Cannot lookup item id when cursor is in invalid state.");
            }
            if (!_cursor.MoveToPosition(position))
            {
                throw new Exception("Could not move cursor to position " + position + " when trying to get an item id");
            }
            return _cursor.GetLong(_rowIdColumn);
        }

        public void SwapCursor(ICursor newCursor)
        {
            // Passing the same cursor again does nothing and sends no notification.
            if (newCursor == _cursor)
            {
                return;
            }
            if (newCursor != null)
            {
                _cursor = newCursor;
                // Throws when the new cursor has no "_id" column; in that case the cursor is
                // already replaced, but no notification has been sent.
                _rowIdColumn = _cursor.GetColumnIndexOrThrow("_id");
                NotifyDataSetChanged();
            }
            else
            {
                // Notifies before clearing, so ItemCount still reads the old cursor; with 5 rows,
                // positions 0 to 4 are reported as removed, and a closed cursor reports 0.
                NotifyItemRangeRemoved(0, ItemCount);
                _cursor = null;
                _rowIdColumn = -1;
            }
        }

        public ICursor GetCursor()
        {
            return _cursor;
        }

        bool IsDataValid(ICursor cursor)
        {
            return cursor != null && !cursor.IsClosed;
        }
    }
}
