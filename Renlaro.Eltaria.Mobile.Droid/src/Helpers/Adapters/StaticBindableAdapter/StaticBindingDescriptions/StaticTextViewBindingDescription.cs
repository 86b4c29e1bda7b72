/*
 * Text-view binding presets. One sets the text from a resource key, resolved by a resource binding
 * at Apply time; the other sets a literal string. The later call replaces the earlier one.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Resources.TextView;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingDescriptions
{
    public class StaticTextViewBindingDescription : StaticBindingDescription<TextView>
    {
        public StaticTextViewBindingDescription(int viewId) : base(viewId)
        {
        }

        public void TextResource(string resourceKey)
        {
            BindingAction = textView =>
            {
                new TextResourcesTextViewTargetBinding(textView).SetValue(resourceKey);
            };
        }

        public void Text(string value)
        {
            BindingAction = textView =>
            {
                textView.Text = value;
            };
        }
    }
}
