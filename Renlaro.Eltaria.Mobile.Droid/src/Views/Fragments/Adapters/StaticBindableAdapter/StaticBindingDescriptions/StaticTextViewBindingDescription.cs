/*
 * Adds two text actions: TextResource hands the key to TextResourcesTextViewTargetBinding at Apply
 * time, while Text assigns the captured string to the view as is.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Resources.TextView;

namespace Renlaro.eltaria.Mobile.Droid.Views.Fragments.Adapters.StaticBindableAdapter.StaticBindingDescriptions
{
    public class StaticTextViewBindingDescription : StaticBindingDescription<TextView>
    {
        public StaticTextViewBindingDescription(int viewId) : base(viewId)
        {
        }

        /// <summary>
        /// Calling either method replaces any action set earlier on this description.
        /// </summary>
        public void TextResource(string resourceKey)
        {
            BindingAction = textView =>
            {
                var textResourcesTextViewTargetBinding = new TextResourcesTextViewTargetBinding(textView);
                textResourcesTextViewTargetBinding.SetValue(resourceKey);
            };
        }

        public void Text(string value)
        {
            BindingAction = textView => { textView.Text = value; };
        }
    }
}
