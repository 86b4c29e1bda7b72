using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Components;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.Services.Search;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    /// <summary>
    /// Builds the mention suggestions popup under a text field and hands it to the shared
    /// MentionBox, as the comment and live screens do for themselves.
    /// </summary>
    public static class MentionBoxViewHelper
    {
        /// <summary>
        /// With initEltariaSearchService the suggestions come from the company's members; without
        /// it the caller has set its own search service. The popup is 200 dp high.
        /// </summary>
        public static void InitMentionBoxView(IMvxBindingContextOwner owner, EditText editText, bool initEltariaSearchService)
        {
            if (initEltariaSearchService)
            {
                MentionBox.Instance.SetSearchService(SearchService.Instance);
            }

            var mentionView = owner.BindingInflate(Resource.Layout.view_mentionbox_result, null);

            var resultView = new PopupMentionBoxResultView(mentionView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, editText, null)
            {
                Height = 200 * (int)editText.Context.Resources.DisplayMetrics.Density
            };

            // Elevation exists only from API 21.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                resultView.Elevation = 5.0f;
            }

            MentionBox.Instance.SetResultView(resultView);
        }
    }
}
