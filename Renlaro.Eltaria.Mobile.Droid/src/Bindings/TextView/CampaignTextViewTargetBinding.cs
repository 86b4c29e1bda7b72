/*
 * Renders a campaign as a labelled, coloured header TextView. Double and Triple campaigns get a
 * fixed localized text and a fixed background colour. Every other campaign shows its own name and,
 * when they are supplied, its own header and text colours. When no header colour is given, it
 * falls back to a fixed green background.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Campaign;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CampaignTextViewTargetBinding : MvxAndroidTargetBinding
    {
        #region Constructor

        public CampaignTextViewTargetBinding(object target) : base(target)
        { }

        #endregion

        #region Properties

        #endregion

        #region MvxBindingValuesToView

        public override System.Type TargetType => typeof(Android.Widget.TextView);

        protected override void SetValueImpl(object target, object value)
        {
            // This is a direct cast, so a target that is not a TextView throws
            // InvalidCastException instead of being skipped.
            var textView = (Android.Widget.TextView)target;
            // A null value or a value of any other type leaves the view unchanged.
            if (value is not CampaignSdo campaignSdo)
            {
                return;
            }
            
            if (campaignSdo.Type is TypeCampaignSdo.Double)
            {
                textView.Text = Campaigns.TxtCampaignDouble;
                textView.SetBackgroundColor(Color.ParseColor("#f17a73"));
                return;
            }
            
            if (campaignSdo.Type is TypeCampaignSdo.Triple)
            {
                textView.Text = Campaigns.TxtCampaignTriple;
                textView.SetBackgroundColor(Color.ParseColor("#eb251b"));
                return;
            }
                    
            textView.Text = campaignSdo.Name.ValueOrEmpty();

            var colorHeader = campaignSdo.ColorHeader;
            // Color.ParseColor expects a form such as "#RRGGBB" or "#AARRGGBB" and throws on
            // anything it cannot parse. The stored colour strings must therefore be in that form.
            if (colorHeader.IsNotNullOrWhiteSpace())
            {
                textView.SetBackgroundColor(Color.ParseColor(colorHeader));

                // The text colour is applied only when a header colour exists. Without a header
                // colour, the text keeps its current colour.
                var colorText = campaignSdo.ColorText;
                if (colorText.IsNotNullOrWhiteSpace())
                {
                    textView.SetTextColor(Color.ParseColor(colorText));
                }
            }
            else
            {
                textView.SetBackgroundColor(Color.ParseColor("#67BD52"));
            }
        }

        #endregion
    }
}
