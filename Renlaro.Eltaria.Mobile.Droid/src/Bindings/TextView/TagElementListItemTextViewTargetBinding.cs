/*
 * Styles a tag in a list item: a category tag gets its own text color and tag background on the
 * TextView itself, while any other tag applies default tag formatting to the parent view. A null
 * tag clears and hides the TextView.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Common.Extensions;
using Android.Views;
using Android.Content.Res;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class TagElementListItemTextViewTargetBinding : MvxAndroidTargetBinding<global::Android.Widget.TextView, TagElementViewModel>
    {
        public TagElementListItemTextViewTargetBinding(global::Android.Widget.TextView target) : base(target)
        {

        }

        protected override void SetValueImpl(global::Android.Widget.TextView target, TagElementViewModel value)
        {
            if (value != null && target != null)
            {
                target.Visibility = ViewStates.Visible;
                // List items pass an explicit size of 12 to the shared text formatting.
                target.FormatViewText(size: 12);

                if (value.IsCategory)
                {
                    var category = value.Category;
                    if (category.TextColor.IsNotNullOrWhiteSpace())
                    {
                        target.SetTextColor(Android.Graphics.Color.ParseColor(category.TextColor));
                    }

                    target.FormatViewTagElement(category.BgColor, category.IsLightDisplay);
                }
                else
                {
                    // Non-category tags style the containing view, not the TextView; if the
                    // TextView's parent is not a View, no tag background is applied at all.
                    var parentView = target.Parent as View;
                    if (parentView != null)
                    {
                        parentView.FormatViewTagElement();
                    }
                }

                target.Text = value.Name;
            }
            else if (value == null && target != null)
            {
                target.Text = string.Empty;
                target.Visibility = ViewStates.Gone;
            }
        }
    }
}
