/*
 * Binds a post's text to a text view, limited by TruncateAtWord with 400, and collapses the view
 * when the text is blank. For custom posts whose subtype is an upcoming live stream, CRLF pairs
 * are first turned into spaces; every other post keeps its line breaks.
 */
using Android.Views;
using Android.Widget;

using MvvmCross.Platforms.Android.Binding.Target;

using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;

using Color = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CtaTextViewTargetBinding : MvxAndroidTargetBinding
    {
        public CtaTextViewTargetBinding(object target) : base(target)
        {
        }

        public override System.Type TargetType => typeof(Android.Widget.TextView);

        protected override void SetValueImpl(object target, object value)
        {
            Android.Widget.TextView v = target as Android.Widget.TextView;

            EltariaPostSdo item = value as EltariaPostSdo;

            if (item != null && v != null)
            {
                // Blank or null text sets Gone, which removes the view from the layout.
                if (item.Text.IsNotNullOrWhiteSpace())
                {
                    if (item.PostSocType.HasValue)
                    {
                        if (item.PostSocType.Value == PostSocTypeSdo.Custom)
                        {
                            if (item.PostSocSubType.HasValue)
                            {
                                if (item.PostSocSubType.Value == PostSocSubtypeSdo.UpcomingLiveStream)
                                {
                                    v.Visibility = ViewStates.Visible;

                                    // Only "\r\n" pairs are replaced; a lone "\n" stays a line
                                    // break.
                                    var t = item.Text.Replace("\r\n", " ");

                                    v.Text = t.TruncateAtWord(400, true);

                                    return;
                                }
                            }
                        }
                    }

                    // Reached by every post that is not a custom upcoming live stream, including
                    // those with no type or subtype.
                    v.Visibility = ViewStates.Visible;
                    v.Text = item.Text.TruncateAtWord(400, true);
                }
                else
                {
                    v.Visibility = ViewStates.Gone;
                }
            }
        }
    }
}
