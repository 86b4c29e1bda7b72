/*
 * Draws a pinned copy of the current section header over the top of a chat RecyclerView and pushes
 * it up as the next header scrolls into it. OnDrawOver takes the adapter position of the first
 * visible child and asks the IStickyHeaderInterface listener for that item's header. It binds and
 * measures one reused header view, then finds the children touching the header's top and bottom
 * edges. If the child at the bottom edge is itself a header, the pinned header is drawn shifted
 * up; otherwise it is drawn at the top. The layout manager must be a LinearLayoutManager, because
 * it is cast to one.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper
{
    public class ChatStickyHeaderItemDecoration : RecyclerView.ItemDecoration
    {
        private IStickyHeaderInterface _listener;
        /// <summary>
        /// Measured height of the last laid-out header; FixLayoutSize writes it and
        /// GetChildInContact reads it.
        /// </summary>
        private int _stickyHeaderHeight;
        /// <summary>
        /// One header view, inflated on first use and rebound on every draw.
        /// </summary>
        private View _header;

        public ChatStickyHeaderItemDecoration(IStickyHeaderInterface listener)
        {
            _listener = listener;
        }

        public override void OnDrawOver(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            base.OnDrawOver(c, parent, state);

            var topChild = ((ViewGroup)parent).GetChildAt(0);
            if (topChild == null)
            {
                return;
            }

            var topChildPosition = parent.GetChildAdapterPosition(topChild);
            // A child without an adapter position gets no header drawn over it.
            if (topChildPosition == -1)
            {
                return;
            }

            var currentHeaderPos = _listener.GetHeaderPositionForItem(topChildPosition);
            var itemsCount = parent.GetAdapter().ItemCount;

            var linearLayoutManager = (LinearLayoutManager)parent.GetLayoutManager();
            // This is the last at least partly visible position, used in the end-of-list check
            // below.
            var lastFullItemPosition = linearLayoutManager.FindLastVisibleItemPosition();

            var currentHeader = GetHeaderViewForItem(currentHeaderPos, parent);
            FixLayoutSize(parent, currentHeader);
            // The header is laid out at 0,0, so its Bottom equals its measured height and its Top
            // is 0.
            var contactPoint = currentHeader.Bottom;

            var childInContact = GetChildInContact(parent, contactPoint, currentHeaderPos);

            var indexOfChildInContact = parent.GetChildAdapterPosition(childInContact);

            var topChildContactPoint = currentHeader.Top;
            var topChildInContact = GetChildInContact(parent, topChildContactPoint, currentHeaderPos);

            var indexOfTopChildInContactPoint = parent.GetChildAdapterPosition(topChildInContact);

            if (indexOfChildInContact == -1 && indexOfTopChildInContactPoint == -1)
            {
                return;
            }

            var lastElementPosition = itemsCount - 1;
            // Nothing is drawn when the last item is visible, no child touches the header's top
            // edge, and the child at its bottom edge is the last item. For example, with 10 items,
            // last visible 9 and bottom contact 9, the header is skipped.
            if (lastFullItemPosition == lastElementPosition && indexOfTopChildInContactPoint == -1 && indexOfChildInContact == lastElementPosition)
            {
                return;
            }

            if (childInContact != null && _listener.IsHeader(indexOfChildInContact))
            {
                MoveHeader(c, currentHeader, childInContact);
                return;
            }

            DrawHeader(c, currentHeader);
        }

        private void MoveHeader(Canvas c, View currentHeader, View nextHeader)
        {
            c.Save();
            // This aligns the pinned header's bottom with the next header's top: with a header
            // height of 60 and a next header Top of 40, the translation is -20.
            c.Translate(0, nextHeader.Top - currentHeader.Height);
            currentHeader.Draw(c);
            c.Restore();
        }

        private View GetHeaderViewForItem(int headerPosition, RecyclerView parent)
        {
            var layoutResId = _listener.GetHeaderLayout(headerPosition);

            // The view is inflated only once, so after the first call the layout id from
            // GetHeaderLayout is not used; later positions just rebind the same view.
            if (_header == null)
                _header = LayoutInflater.From(parent.Context).Inflate(layoutResId, parent, false);

            ApplyHeaderStyle(_header);

            _listener.BindHeaderData(_header, headerPosition);
            return _header;
        }

        void ApplyHeaderStyle(View header)
        {
            // Styling runs on every draw, but only when the listener has a Style. Missing
            // Accessors are replaced with defaults on the listener itself.
            if (_listener.Style == null)
                return;
            if (_listener.Accessors == null)
                _listener.Accessors = new MessageDefaultElementAccessors();

            var headerLabel = header.FindViewById<TextView>(_listener.Accessors.HeaderLabelId);

            if (headerLabel != null)
            {
                headerLabel.FormatViewText();
                headerLabel.SetTextColor(ThemeService.Instance.PrimaryForegroundColor.ToAndroidColor());
                headerLabel.SetBackgroundColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
                // The padding values are raw pixels.
                headerLabel.SetPadding(20, 10, 20, 10);
            }
        }

        private void DrawHeader(Canvas c, View header)
        {
            c.Save();
            // A zero translation, so the header is drawn at the very top of the list's canvas.
            c.Translate(0, 0);
            header.Draw(c);
            c.Restore();
        }

        /// <summary>
        /// Returns the first child, in layout order, whose vertical span covers contactPoint, or
        /// null when no child does.
        /// </summary>
        private View GetChildInContact(RecyclerView parent, int contactPoint, int currentHeaderPos)
        {
            View childInContact = null;

            for (int i = 0; i < ((ViewGroup)parent).ChildCount; i++)
            {
                var heightTolerance = 0;
                var child = ((ViewGroup)parent).GetChildAt(i);

                //measure height tolerance with child if child is another header
                if (currentHeaderPos != i)
                {
                    var isChildHeader = _listener.IsHeader(parent.GetChildAdapterPosition(child));
                    if (isChildHeader)
                    {
                        // A header child shorter than the pinned header has its bottom extended by
                        // the difference: a pinned height of 60 and a child height of 50 give 10.
                        heightTolerance = _stickyHeaderHeight - child.Height;
                    }
                }

                //add heightTolerance if child top be in display area
                var childBottomPosition = 0;
                // The extension applies only to children whose top lies below the list's top edge.
                if (child.Top > 0)
                {
                    childBottomPosition = child.Bottom + heightTolerance;
                }
                else
                {
                    childBottomPosition = child.Bottom;
                }

                // Contact means the child starts at or above the point and ends below it. For
                // example, top 40 and an extended bottom of 100 touch point 60.
                if (childBottomPosition > contactPoint & child.Top <= contactPoint)
                {
                    childInContact = child;
                    break;
                }
            }
            return childInContact;
        }

        private void FixLayoutSize(ViewGroup parent, View view)
        {
            var displayWidth = View.MeasureSpec.MakeMeasureSpec(parent.Width, MeasureSpecMode.Exactly);
            var displayHeight = View.MeasureSpec.MakeMeasureSpec(parent.Height, MeasureSpecMode.Unspecified);

            // Width is exactly the list width minus its horizontal padding, adjusted by the
            // header's layout params. Height is unbounded, so a wrap-content header takes its
            // natural height.
            var childWidth = ViewGroup.GetChildMeasureSpec(displayWidth, parent.PaddingLeft + parent.PaddingRight, view.LayoutParameters.Width);
            var childHeight = ViewGroup.GetChildMeasureSpec(displayHeight, parent.PaddingTop + parent.PaddingBottom, view.LayoutParameters.Height);

            view.Measure(childWidth, childHeight);

            _stickyHeaderHeight = view.MeasuredHeight;
            view.Layout(0, 0, view.MeasuredWidth, _stickyHeaderHeight);
        }

        /// <summary>
        /// The adapter side supplies the header position for each item, a layout and binding for
        /// each header, whether a position is a header, and the styling inputs.
        /// </summary>
        public interface IStickyHeaderInterface
        {
            DialogMessagesRecyclerViewStyle Style { get; set; }
            MessageDefaultElementAccessors Accessors { get; set; }

            int GetHeaderPositionForItem(int itemPosition);

            int GetHeaderLayout(int headerPosition);

            void BindHeaderData(View header, int headerPosition);

            bool IsHeader(int itemPosition);
        }
    }
}
