/*
 * Draws a progress bar as a row of coloured views inside an inflated container. Assigning
 * SegmentCount calls Init, which sizes the container to full width and 12 pixels tall, shows the
 * control and registers a one-shot global layout listener. The rebuild happens in OnGlobalLayout,
 * once the container has a measured width. Counts from 2 to 20 become equal segments with 4-pixel
 * gaps, and the first ProgressValue of them are filled. Larger counts become one filled strip,
 * proportional to ProgressValue over SegmentCount, followed by a track strip.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using AndroidX.Core.Content;

using Renlaro.Eltaria.Mobile.Droid.Extensions;

using MvvmCross.Platforms.Android.Binding.Views;

using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.ProgressBarSegmented")]
    public class ProgressBarSegmented : MvxLinearLayout, ViewTreeObserver.IOnGlobalLayoutListener
    {
        /// <summary>
        /// Number of filled segments. It is read only in OnGlobalLayout, so a change shows only
        /// after Init has run again and a layout pass has followed.
        /// </summary>
        public int ProgressValue;
        private int _segmentCount;

        /// <summary>
        /// Progress and track colours as hex strings, plus the bar height, which is passed as
        /// pixels to LayoutParams.
        /// </summary>
        string _progressBarProgressColor => "#28d87a";
        string _progressBarTrackColor => "#d3f7e2";
        int _progressBarHeight => 12;
        public int SegmentCount
        {
            get
            {
                return _segmentCount;
            }
            set
            {
                _segmentCount = value;
                Init();
            }
        }

        /// <summary>
        /// Inflates the container layout into this view; without a layout inflater service the view
        /// stays empty.
        /// </summary>
        public ProgressBarSegmented(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater inflater = (LayoutInflater)Context?.GetSystemService(Context.LayoutInflaterService);
            if (inflater is null)
            {
                return;
            }

            inflater.Inflate(Resource.Layout.progressbarsegmented, this, true);
        }

        public void Init()
        {
            var container = FindViewById<LinearLayout>(Resource.Id.container);
            // Segments cannot be sized until the container has been measured, which is why a
            // layout listener is registered instead of building the segments here.
            container.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, _progressBarHeight);
            Visibility = ViewStates.Visible;
            container.ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        public void OnGlobalLayout()
        {
            var container = FindViewById<LinearLayout>(Resource.Id.container);
            // The listener is removed at once so that later layout passes, including those
            // triggered by the views added below, do not rebuild the bar again.
            container.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
            container.RemoveAllViews();

            // A count of 0 or 1, or a negative progress, hides the control until Init shows it
            // again.
            if (ProgressValue >= 0 && SegmentCount > 1)
            {
                if (SegmentCount <= 20)
                {
                    // The width left after the 4-pixel gaps is split evenly with integer division.
                    // For a 300-pixel container and 5 segments, (300 - 16) / 5 = 56 pixels each,
                    // and the 4-pixel remainder stays blank at the end.
                    int segmentWidth = (container.Width - ((SegmentCount - 1) * 4)) / SegmentCount;
                    for (int i = 0; i < SegmentCount; i++)
                    {
                        View v = new View(Context);
                        var layoutParam = new LinearLayout.LayoutParams(segmentWidth, _progressBarHeight);

                        if (i == 0)
                        {
                            layoutParam.SetMargins(0, 0, 0, 0);
                        }
                        else
                        {
                            layoutParam.SetMargins(4, 0, 0, 0);
                        }

                        // Segment i is filled when i < ProgressValue, so a ProgressValue of 2
                        // fills the first two segments.
                        if (ProgressValue > 0 && ProgressValue > i)
                        {
                            v.SetBackgroundColor(_progressBarProgressColor.ToAndroidColor());
                        }
                        else
                        {
                            v.SetBackgroundColor(_progressBarTrackColor.ToAndroidColor());
                        }

                        v.LayoutParameters = layoutParam;
                        container.AddView(v);
                    }
                }
                else
                {
                    int progressRatioWidth = 0;
                    if (ProgressValue > 0 && SegmentCount > 0)
                    {
                        // For a 300-pixel container, 40 segments and a ProgressValue of 10, the
                        // ratio 0.25 gives a 75-pixel filled strip and a 225-pixel track.
                        double ratio = (double)ProgressValue / SegmentCount;

                        progressRatioWidth = (int)(container.Width * ratio);

                        View v = new View(Context);
                        var layoutParam = new LinearLayout.LayoutParams(progressRatioWidth, _progressBarHeight);
                        layoutParam.SetMargins(0, 0, 0, 0);
                        v.LayoutParameters = layoutParam;
                        v.SetBackgroundColor(_progressBarProgressColor.ToAndroidColor());

                        container.AddView(v);
                    }

                    // With a ProgressValue of 0 no filled strip is added, and the track spans the
                    // full width.
                    View viewTrack = new View(Context);
                    var layoutParameters = new LinearLayout.LayoutParams(container.Width - progressRatioWidth, _progressBarHeight);
                    layoutParameters.SetMargins(0, 0, 0, 0);
                    viewTrack.SetBackgroundColor(_progressBarTrackColor.ToAndroidColor());
                    viewTrack.LayoutParameters = layoutParameters;
                    container.AddView(viewTrack);
                }
            }
            else
            {
                Visibility = ViewStates.Gone;
            }
        }
    }
}
