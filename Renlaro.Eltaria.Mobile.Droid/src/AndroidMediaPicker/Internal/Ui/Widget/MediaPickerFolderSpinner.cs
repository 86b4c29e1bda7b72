/*
 * Implements a folder chooser. A TextView shows the current folder name, and tapping it opens a
 * ListPopupWindow listing the folders from a CursorAdapter. Picking a row moves the adapter's
 * cursor to that row, reads the folder, updates the text and notifies the registered listener.
 * SetAdapter and SetSelectedTextView must be called before SetSelection or any tap, because both
 * fields are used without null checks.
 */
namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget
{
    using AndroidX.Core.Content;
    using Android.Content;
    using Android.Database;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
    using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Utils;
    using Java.Lang;

    [Register("renlaro.eltaria.mobile.droid.androidmediapicker.internal.ui.widget.MediaPickerFolderSpinner")]
    public class MediaPickerFolderSpinner : Object, AdapterView.IOnItemClickListener, View.IOnClickListener
    {
        /// <summary>
        /// The number of rows shown before the popup stops growing.
        /// </summary>
        private const int MaxShownCount = 6;
        private CursorAdapter _adapter;
        private TextView _selected;
        private ListPopupWindow _listPopupWindow;
        private AdapterView.IOnItemSelectedListener _onItemSelectedListener;

        /// <summary>
        /// Popup geometry is given in dp and converted here: 216 wide, shifted 16 to the right and
        /// 48 upward from the anchor.
        /// </summary>
        public MediaPickerFolderSpinner(Context context)
        {
            _listPopupWindow = new ListPopupWindow(context, null);
            _listPopupWindow.SetBackgroundDrawable(new ColorDrawable(new Color(ContextCompat.GetColor(context, Android.Resource.Color.White))));
            _listPopupWindow.Modal = true;
            var density = context.Resources.DisplayMetrics.Density;
            _listPopupWindow.SetContentWidth((int)(216 * density));
            _listPopupWindow.HorizontalOffset = (int)(16 * density);
            _listPopupWindow.VerticalOffset = (int)(-48 * density);
            _listPopupWindow.SetOnItemClickListener(this);
        }

        public void SetOnItemSelectedListener(AdapterView.IOnItemSelectedListener listener)
        {
            _onItemSelectedListener = listener;
        }

        /// <summary>
        /// A programmatic selection updates the text but does not call _onItemSelectedListener;
        /// only OnItemClick does.
        /// </summary>
        public void SetSelection(Context context, int position)
        {
            _listPopupWindow.SetSelection(position);
            OnItemSelected(context, position);
        }

        /// <summary>
        /// Repositions the adapter's shared cursor to the chosen row before reading the folder from
        /// it.
        /// </summary>
        private void OnItemSelected(Context context, int position)
        {
            _listPopupWindow.Dismiss();

            var cursor = _adapter.Cursor;
            cursor.MoveToPosition(position);
            var folder = MediaPickerFolder.ValueOf(cursor);
            var displayName = folder.DisplayName;

            // On the first selection the hidden text view is revealed, with a fade where
            // available; later selections only replace the text.
            if (_selected.Visibility == ViewStates.Visible)
            {
                _selected.Text = displayName;
            }
            else
            {
                if (Platform.HasIcs())
                {
                    _selected.Alpha = 0.0f;
                    _selected.Visibility = ViewStates.Visible;
                    _selected.Text = displayName;
                    _selected.Animate().Alpha(1.0f).SetDuration(context.Resources.GetInteger(Android.Resource.Integer.ConfigLongAnimTime)).Start();
                }
                else
                {
                    _selected.Visibility = ViewStates.Visible;
                    _selected.Text = displayName;
                }
            }
        }

        public void SetAdapter(CursorAdapter adapter)
        {
            _listPopupWindow.SetAdapter(adapter);
            _adapter = adapter;
        }

        /// <summary>
        /// Index 2 of GetCompoundDrawables is the right-hand drawable, which is tinted white. The
        /// view stays hidden until the first selection.
        /// </summary>
        public void SetSelectedTextView(TextView textView)
        {
            _selected = textView;

            var drawable = _selected.GetCompoundDrawables()[2];
            var color = new Color(ContextCompat.GetColor(_selected.Context, Android.Resource.Color.White));
            drawable.SetColorFilter(color, PorterDuff.Mode.SrcIn);

            _selected.Visibility = ViewStates.Gone;
            _selected.SetOnClickListener(this);
            // Lets a press-and-drag on the text open the popup and select a row in one gesture.
            _selected.SetOnTouchListener(_listPopupWindow.CreateDragToOpenListener(_selected));
        }

        public void SetPopupAnchorView(View view)
        {
            _listPopupWindow.AnchorView = view;
        }

        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            OnItemSelected(parent.Context, position);
            _onItemSelectedListener?.OnItemSelected(parent, view, position, id);
        }

        public void OnClick(View v)
        {
            // The height is rows × 72 dp, capped at six rows. At a density of 2, ten folders give
            // 144 × 6 = 864 px and three folders give 432 px.
            int itemHeight = (int)(v.Resources.DisplayMetrics.Density * 72);
            _listPopupWindow.Height = _adapter.Count > MaxShownCount ? itemHeight * MaxShownCount : itemHeight * _adapter.Count;
            _listPopupWindow.Show();
        }
    }
}
