using System.Globalization;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Converters;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.Post;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Puts a content's state on a rounded badge of the state's colour, the colours the state
    /// converter gives (draft and awaiting green, refused purple, scheduled orange, published red,
    /// the others grey).
    /// </summary>
    public class StateRoundedColorViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, PostSocStateSdo>
    {
        public StateRoundedColorViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, PostSocStateSdo value)
        {
            if (target == null)
            {
                return;
            }

            var color = StateColors.Get(value);
            target.Background = new Android.Graphics.Color(color.ToArgb()).GetRadiusCornerDrawable(30f);
        }

        /// <summary>
        /// Reads the state converter's colours.
        /// </summary>
        private class StateColors : UgcStatusToColorConverter
        {
            private static readonly StateColors Instance = new StateColors();

            public static System.Drawing.Color Get(PostSocStateSdo state) => Instance.Convert(state, null, CultureInfo.CurrentUICulture);
        }
    }
}
