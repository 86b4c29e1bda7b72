/*
 * Sets a RecyclerView's layout manager from a string of the form "Type:parameter". Type names a
 * LayoutManagerType member, and the parameter is a span count for grid types or a reverse flag for
 * linear types. The string is first checked against a pattern, then split on its single colon, and
 * each type case parses its own parameter. Input that fails the pattern or a parameter parse is
 * reported through AppLogger and ignored, a type name that is not an enum member is ignored
 * silently, and an enum member with no case is logged and then throws.
 */
using System;
using System.Text.RegularExpressions;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.LayoutManagers;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Services.Analytics.Data;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.MvxRecyclerView
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class LayoutManagerMvxRecyclerViewTargetBinding : MvxAndroidTargetBinding<MvvmCross.DroidX.RecyclerView.MvxRecyclerView, string>
    {
        public LayoutManagerMvxRecyclerViewTargetBinding(MvvmCross.DroidX.RecyclerView.MvxRecyclerView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(MvvmCross.DroidX.RecyclerView.MvxRecyclerView target, string value)
        {
            // Letters only before the colon, letters or digits after it (possibly none), and
            // exactly one colon. "GridLayoutManager:3" and "VerticalLinearLayoutManager:true"
            // match, while "Grid:3:1" and "Grid 3" do not. A null value makes IsMatch throw
            // ArgumentNullException.
            var regex = new Regex(@"^[a-zA-Z]*\:[a-zA-Z0-9]*$");

            if (!regex.IsMatch(value))
            {
                AppLogger.Instance.TrackException(
                    "The parameter does not match the pattern LayoutManagerType: regex");
                return;
            }

            // The pattern guarantees one colon, so split always has two entries and split[1]
            // exists. For "GridLayoutManager:" it is the empty string.
            string[] split = value.Split(':');
            string typeString = split[0];
            // Placeholders that the TryParse calls below overwrite. After a failed parse the
            // method returns, so these values never build a layout manager.
            int spanCount = -1;
            bool reverseLayout = false;


            // Enum.TryParse is case sensitive here, so "gridlayoutmanager:3" passes the pattern
            // but matches no member, and the method returns without logging.
            if (Enum.TryParse(typeString, out LayoutManagerType type))
            {
                switch (type)
                {
                    // Takes no parameter, and whatever follows the colon is ignored.
                    case LayoutManagerType.ChatMessageReactionsLayoutManager:
                        var layoutManager =
                            new ChatMessageReactionsLayoutManager(target.Context);
                        target.SetLayoutManager(layoutManager);
                        return;

                    case LayoutManagerType.GridLayoutManager:

                        // "GridLayoutManager:3" gives a vertical grid of 3 columns.
                        // "GridLayoutManager:abc" fails the parse, is logged, and leaves the
                        // current layout manager in place.
                        if (int.TryParse(split[1], out spanCount))
                        {
                            var gridLayoutManager =
                                new GridLayoutManager(target.Context, spanCount);
                            target.SetLayoutManager(gridLayoutManager);
                            return;
                        }

                        AppLogger.Instance.TrackException(
                            "The parameter does not match the pattern LayoutManagerType: GridLayoutManager");

                        return;

                    case LayoutManagerType.CatchExceptionGridLayoutManager:
                        if (int.TryParse(split[1], out spanCount))
                        {
                            var gridLayoutManager =
                                new CatchExceptionGridLayoutManager(target.Context, spanCount);
                            target.SetLayoutManager(gridLayoutManager);
                            return;
                        }

                        AppLogger.Instance.TrackException(
                            "The parameter does not match the pattern LayoutManagerType: CatchExceptionGridLayoutManager");

                        return;

                    case LayoutManagerType.VerticalLinearLayoutManager:

                        // bool.TryParse accepts "true" or "false" in any letter case.
                        // "VerticalLinearLayoutManager:true" builds a reversed list with the first
                        // item at the bottom.
                        if (bool.TryParse(split[1], out reverseLayout))
                        {
                            var verticalLinearLayoutManager = new LinearLayoutManager(target.Context,
                                LinearLayoutManager.Vertical, reverseLayout);
                            // With a reversed layout StackFromEnd is set off explicitly, so the
                            // order comes only from reverseLayout.
                            if (reverseLayout)
                            {
                                verticalLinearLayoutManager.StackFromEnd = false;
                            }
                            target.SetLayoutManager(verticalLinearLayoutManager);
                            return;
                        }

                        AppLogger.Instance.TrackException(
                            "The parameter does not match the pattern LayoutManagerType: VerticalLinearLayoutManager");

                        return;

                    case LayoutManagerType.VerticalCatchExceptionLinearLayoutManager:
                        if (bool.TryParse(split[1], out reverseLayout))
                        {
                            var verticalLinearLayoutManager = new CatchExceptionLinearLayoutManager(target.Context,
                                LinearLayoutManager.Vertical, reverseLayout);
                            if (reverseLayout)
                            {
                                verticalLinearLayoutManager.StackFromEnd = false;
                            }
                            target.SetLayoutManager(verticalLinearLayoutManager);
                            return;
                        }

                        AppLogger.Instance.TrackException(
                            "The parameter does not match the pattern LayoutManagerType: VerticalCatchExceptionLinearLayoutManager");

                        return;

                    case LayoutManagerType.HorizontalCatchExceptionLinearLayoutManager:
                        if (bool.TryParse(split[1], out reverseLayout))
                        {
                            // Same as the vertical case but with Horizontal orientation, so "true"
                            // puts the first item at the end edge, which is the right for
                            // left-to-right layouts.
                            var horizontalLinearLayoutManager = new CatchExceptionLinearLayoutManager(target.Context,
                                LinearLayoutManager.Horizontal, reverseLayout);
                            if (reverseLayout)
                            {
                                horizontalLinearLayoutManager.StackFromEnd = false;
                            }
                            target.SetLayoutManager(horizontalLinearLayoutManager);
                            return;
                        }

                        AppLogger.Instance.TrackException(
                            "The parameter does not match the pattern LayoutManagerType: HorizontalCatchExceptionLinearLayoutManager");

                        return;

                    case LayoutManagerType.CenterGridLayoutManager:
                        if (int.TryParse(split[1], out spanCount))
                        {
                            var centerGridLayoutManager =
                                new CenterGridLayoutManager(target.Context, spanCount);
                            target.SetLayoutManager(centerGridLayoutManager);
                            return;
                        }

                        AppLogger.Instance.TrackException(
                            "The parameter does not match the pattern LayoutManagerType: CenterGridLayoutManager");

                        return;

                    case LayoutManagerType.HorizontalGridLayoutManager:
                        if (int.TryParse(split[1], out spanCount))
                        {
                            // The 0 is the horizontal orientation constant, so
                            // "HorizontalGridLayoutManager:2" scrolls sideways with 2 rows, and
                            // false keeps normal order.
                            var layout = new GridLayoutManager(target.Context, spanCount, 0, false);
                            target.SetLayoutManager(layout);
                            return;
                        }

                        AppLogger.Instance.TrackException(
                            "The parameter does not match the pattern LayoutManagerType: HorizontalGridLayoutManager");

                        return;

                    // Reached only by an enum member with no case above. It is logged, and then
                    // the exception propagates into the binding call.
                    default:
                        AppLogger.Instance.TrackException(
                            "The parameter does not match the pattern LayoutManagerType:params");
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
    }
}
