/*
 * Styles a search filter chip according to its facet. A "state" filter is parsed to a post state
 * and gets a state-specific fill colour, no border and white text. A "categories" filter is parsed
 * to a GUID and looked up in the current company's categories to borrow that category's tag
 * colours. Every filter then shows its DisplayName and is redrawn.
 */
using System;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Search;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class FilterTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, FilterViewModel>
    {
        #region Constructor

        public FilterTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        { }

        #endregion

        #region Properties

        #endregion

        #region MvxBindingValuesToView

        protected override void SetValueImpl(Android.Widget.TextView target, FilterViewModel value)
        {
            if (value is null || target is null)
                return;

            target.FormatViewText(TypefaceStyle.Normal, 15f);

            // Facet names are compared exactly and case-sensitively. Any other facet skips styling
            // and only has its text set below, keeping whatever background and colours the view
            // already had.
            if (value.FacetName == "state")
            {
                // Parsing ignores case. As with any Enum.TryParse, a numeric string such as "3"
                // also succeeds, and a number with no named member falls to the default branch,
                // which uses state_locked. A failed parse leaves the view's styling unchanged.
                if (Enum.TryParse(value.Filter.ToString(), true, out PostSocStateSdo postSocState))
                {
                    // A fresh drawable is loaded on each update and then mutated, so the colour
                    // set here applies to this view only.
                    target.Background = ContextCompat.GetDrawable(target.Context, Resource.Drawable.template_item_tag);
                    var drawable = (GradientDrawable) target.Background.Mutate();

                    Color postSocStateBackgroundColor;
                    // Each state maps to one colour resource. ObjectivesNotMet, WebinarStarted and
                    // any unlisted value all use state_locked.
                    switch (postSocState)
                    {
                        case PostSocStateSdo.ObjectivesMet:
                            postSocStateBackgroundColor = new Color(ContextCompat.GetColor(target.Context, Resource.Color.state_ongoing));
                            break;
                        case PostSocStateSdo.WaveReady:
                            postSocStateBackgroundColor = new Color(ContextCompat.GetColor(target.Context, Resource.Color.state_ongoing));
                            break;
                        case PostSocStateSdo.WaveOngoing:
                            postSocStateBackgroundColor = new Color(ContextCompat.GetColor(target.Context, Resource.Color.state_ready));
                            break;
                        case PostSocStateSdo.WaveCompleted:
                            postSocStateBackgroundColor = new Color(ContextCompat.GetColor(target.Context, Resource.Color.state_completed));
                            break;
                        case PostSocStateSdo.ActionCompleted:
                            postSocStateBackgroundColor = new Color(ContextCompat.GetColor(target.Context, Resource.Color.state_unlocked));
                            break;
                        case PostSocStateSdo.ObjectivesNotMet:
                        case PostSocStateSdo.WebinarStarted:
                            postSocStateBackgroundColor = new Color(ContextCompat.GetColor(target.Context, Resource.Color.state_locked));
                            break;
                        default:
                            postSocStateBackgroundColor = new Color(ContextCompat.GetColor(target.Context, Resource.Color.state_locked));
                            break;
                    }
                    
                    drawable.SetColor(postSocStateBackgroundColor);
                    // A zero-width transparent stroke removes any border that category styling may
                    // have left on a reused view.
                    drawable.SetStroke(0, new Color(ContextCompat.GetColor(target.Context, Android.Resource.Color.Transparent)));
                    target.SetTextColor(new Color(ContextCompat.GetColor(target.Context, Android.Resource.Color.White)));
                }
            }
            else if (value.FacetName == "categories")
            {
                // A filter value that is not a GUID, or an ID not found among the current
                // company's categories, leaves the styling unchanged.
                if (Guid.TryParse(value.Filter.ToString(), out var categoryId))
                {
                    var categoryLightSdo = EltariaApp.Instance.CurrentCompany.Categories.FirstOrDefault(c => c.Id == categoryId);

                    if (categoryLightSdo is not null)
                    {
                        // Applies the same tag styling as CategoryTextViewTargetBinding: the text
                        // colour, then a 2-pixel border and either a white or a BgColor fill,
                        // depending on IsLightDisplay.
                        target.Background = ContextCompat.GetDrawable(target.Context, Resource.Drawable.template_item_tag);

                        if (categoryLightSdo.TextColor.IsNotNullOrWhiteSpace())
                            target.SetTextColor(Color.ParseColor(categoryLightSdo.TextColor));

                        target.Text = categoryLightSdo.Name;

                        var drawable = (GradientDrawable) target.Background.Mutate();
                        if (categoryLightSdo.BgColor.IsNotNullOrWhiteSpace())
                        {
                            drawable.SetStroke(2, Color.ParseColor(categoryLightSdo.BgColor));
                            drawable.SetColor(categoryLightSdo.IsLightDisplay ? Color.White : Color.ParseColor(categoryLightSdo.BgColor));
                        }
                    }
                }
            }

            // This runs for every facet, so the displayed text is always DisplayName, replacing
            // the category name set above.
            target.Text = value.DisplayName;
            // Requests a redraw after the background and colour changes.
            target.Invalidate();
        }

        #endregion
    }
}
