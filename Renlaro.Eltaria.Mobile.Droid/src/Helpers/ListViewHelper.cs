/*
 * Sizes a ListView to the summed height of all its rows, so every row shows without the list
 * scrolling. It measures each row at the display width, adds divider gaps and an optional extra
 * margin, then writes the total into the layout parameters. Section rows of the notification
 * adapter are capped at 400dp.
 */
using Android.Util;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public static class ListViewHelper
    {
        public static void JustifyListViewHeight(ListView listview, Android.Views.Display defaultDisplay, DisplayMetrics displayMetrics, int additionalBottomMargin = 0)
        {
            var adapter = listview.Adapter;

            // Without an adapter the height is left unchanged.
            if (adapter == null)
            {
                return;
            }

            NotificationDetailAdaptor notiAdaptor = null;
            // This is an exact type match, so a subclass of NotificationDetailAdaptor takes the
            // generic path.
            if (adapter.GetType() == typeof(NotificationDetailAdaptor))
            {
                notiAdaptor = (NotificationDetailAdaptor)listview.Adapter;
            }
            var totalHeight = 0;

            // For more accurated result, we should give our device's display's width and List item's width
            Android.Graphics.Point size = new Android.Graphics.Point();
            // Each row is measured exactly at this pixel width with unbounded height, so wrapped
            // content reports its natural height.
            defaultDisplay.GetSize(size);
            int width = size.X;

            for (var i = 0; i < adapter.Count; i++)
            {
                if (notiAdaptor != null)
                {
                    // 400dp becomes pixels via the display density, e.g. density 2.0 gives 800px.
                    int maxHeightPx = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 400, displayMetrics);
                    SectionItem item = notiAdaptor.GetItem(i);
                    // A null convertView makes the adapter build a fresh row for measuring.
                    var listItem = notiAdaptor.GetView(i, null, listview);
                    listItem.Measure(Android.Views.View.MeasureSpec.MakeMeasureSpec(width, Android.Views.MeasureSpecMode.Exactly), Android.Views.View.MeasureSpec.MakeMeasureSpec(0, Android.Views.MeasureSpecMode.Unspecified));
                    // A section row taller than the cap adds only the cap; other rows add their
                    // full measured height.
                    if (item.IsSection && listItem.MeasuredHeight > maxHeightPx)
                    {
                        totalHeight += maxHeightPx;
                    }
                    else
                    {
                        totalHeight += listItem.MeasuredHeight;
                    }
                }
                else
                {
                    var listItem = adapter.GetView(i, null, listview);
                    listItem.Measure(Android.Views.View.MeasureSpec.MakeMeasureSpec(width, Android.Views.MeasureSpecMode.Exactly), Android.Views.View.MeasureSpec.MakeMeasureSpec(0, Android.Views.MeasureSpecMode.Unspecified));
                    totalHeight += listItem.MeasuredHeight;
                }

            }
            var par = listview.LayoutParameters;
            if (notiAdaptor != null)
            {
                // n rows have n-1 dividers: three rows of 100px, divider 2 and margin 10 give
                // 300+4+10=314; with no rows the divider term is -DividerHeight.
                par.Height = totalHeight + (listview.DividerHeight * (notiAdaptor.Count - 1)) + additionalBottomMargin;
            }
            else
            {
                par.Height = totalHeight + (listview.DividerHeight * (adapter.Count - 1)) + additionalBottomMargin;
            }
            listview.LayoutParameters = par;
            // Requesting layout makes the new height take effect.
            listview.RequestLayout();
        }
    }
}
