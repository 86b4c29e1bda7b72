/*
 * Styles a tag TextView in one of two ways, chosen by the wall V2 flag. With the flag off, the
 * view gets the tagelement_background drawable whose stroke and fill come from the category colors
 * or from the theme's view colors; with it on, only the text size and an optional category text
 * color are set. In both cases a null value clears the text and hides the view.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Android.Graphics;
using MvvmCross.ViewModels;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Common.Extensions;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Theme;
using Android.Graphics.Drawables;
using Eltaria.Mobile.Common;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class TagElementTextViewTargetBinding : MvxAndroidTargetBinding<global::Android.Widget.TextView, TagElementViewModel>
    {
        public TagElementTextViewTargetBinding(global::Android.Widget.TextView target) : base(target)
        {

        }

        protected override void SetValueImpl(global::Android.Widget.TextView target, TagElementViewModel value)
        {
            if (value != null && target != null)
            {
                target.Visibility = ViewStates.Visible;

                if (!EltariaApp.Instance.IsWallV2Enabled)
                {
                    target.FormatViewText();
                    target.SetBackgroundResource(Resource.Drawable.tagelement_background);
                    // Mutate gives this view its own copy of the drawable's state, so recoloring
                    // it does not change other views that use the same resource; the cast requires
                    // that resource to inflate as a GradientDrawable.
                    var bgShape = (GradientDrawable)target.Background.Mutate();

                    if (value.IsCategory)
                    {
                        CategoryLightSdo category = value.Category;

                        // With no background color, the stroke and fill stay as the resource
                        // defines them.
                        if (category.BgColor.IsNotNullOrWhiteSpace())
                        {
                            bgShape.SetStroke(2, Color.ParseColor(category.BgColor));

                            // Light display draws a white tag with a border in the category color;
                            // otherwise fill and border share that same color.
                            bgShape.SetColor(category.IsLightDisplay
                                        ? Android.Graphics.Color.White
                                        : Color.ParseColor(category.BgColor)
                            );
                        }

                        if (category.TextColor.IsNotNullOrWhiteSpace())
                        {
                            target.SetTextColor(Color.ParseColor(category.TextColor));
                        }
                    }
                    else
                    {
                        // Non-category tags take their border and text color from the theme
                        // foreground and their fill from the theme background.
                        bgShape.SetStroke(2, ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                        bgShape.SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                        target.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                    }
                }
                else
                {
                    target.FormatViewText(size: 12);

                    if (value.IsCategory)
                    {
                        //Also set text color when in MwV2 category
                        CategoryLightSdo category = value.Category;
                        if (category.TextColor.IsNotNullOrWhiteSpace())
                        {
                            target.SetTextColor(Color.ParseColor(category.TextColor));
                        }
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
