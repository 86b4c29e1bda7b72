/*
 * An ImageView with two custom drawable states, state_planned and state_done, so a state-list
 * drawable can switch images from the Planned and Done flags. Setting either flag stores it and
 * calls RefreshDrawableState. Android then calls OnCreateDrawableState and re-evaluates the
 * drawable.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;


namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Register( "renlaro.eltaria.mobile.droid.views.controls.ShareButtonView")]
    public class ShareButtonView :ImageView
    {
        /// <summary>
        /// These single-element arrays are passed to MergeDrawableStates.
        /// </summary>
        static readonly int[] StateDone = {Resource.Attribute.state_done};

        static readonly int[] StatePlanned = {Resource.Attribute.state_planned};

        private bool _done;
        private bool _planned;

        public ShareButtonView(Context context, IAttributeSet attrs):base(context, attrs)
        {

        }

        public ShareButtonView(System.IntPtr intPtr, JniHandleOwnership jniHandler):base(intPtr, jniHandler)
        {

        }

        public bool Done
        {
            get { return _done; }
            set
            {
                _done = value;
                RefreshDrawableState();

            }
        }

        public bool Planned
        {
            get { return _planned; }
            set
            {
                _planned = value;
                RefreshDrawableState();

            }
        }

       

        /// <summary>
        /// One extra slot is reserved because at most one custom state is merged. Planned takes
        /// priority over Done, so when both are true only state_planned is reported.
        /// </summary>
        public override int[] OnCreateDrawableState(int extraSpace)
        {
            var drawableState = base.OnCreateDrawableState(extraSpace + 1);
            if (Planned)
            {
                MergeDrawableStates(drawableState, StatePlanned);
            }
            else if (Done)
            {
                MergeDrawableStates(drawableState, StateDone);
            }
            return drawableState;
        }
    }
}
