/*
 * Swaps a floating action button's icon on a bound boolean: true shows the open_trees_button
 * drawable and false the mytrees_button drawable, each tinted white. Drawables load through the
 * context held by AndroidService.Instance, so that context must exist before the first value
 * arrives.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Google.Android.Material.FloatingActionButton;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.FloatingActionButton
{
    public class MyTreesButtonImageFloatingActionButtonTargetBinding : MvxAndroidTargetBinding<Google.Android.Material.FloatingActionButton.FloatingActionButton, bool>
    {
        public MyTreesButtonImageFloatingActionButtonTargetBinding(Google.Android.Material.FloatingActionButton.FloatingActionButton target) : base(target)
        {
        }

        protected override void SetValueImpl(Google.Android.Material.FloatingActionButton.FloatingActionButton target, bool value)
        {
            Drawable displayImage;
            if(value)
            {
                // A drawable is fetched on every value, and the tint is applied before
                // SetImageDrawable so the button never shows the untinted image.
                displayImage = ContextCompat.GetDrawable(AndroidService.Instance.Context, Resource.Drawable.open_trees_button);
                displayImage.SetTint(Color.White);
                target.SetImageDrawable(displayImage);
            }
            else
            {
                displayImage = ContextCompat.GetDrawable(AndroidService.Instance.Context, Resource.Drawable.mytrees_button);
                displayImage.SetTint(Color.White);
                target.SetImageDrawable(displayImage);
            }  
        }
    }
}
