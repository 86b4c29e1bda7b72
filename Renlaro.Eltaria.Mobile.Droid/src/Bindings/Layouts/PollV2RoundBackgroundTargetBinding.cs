/*
 * Gives a bound LinearLayout a rounded background colored from a post's questionnaire header.
 * SetValueImpl reads TopHeaderColor from the post's PollInfos, falls back to the theme's
 * PollHeaderForeground when that color is blank or cannot be parsed, and installs a new
 * GradientDrawable with the result. Nothing happens unless the value is an EltariaPostSdo and the
 * target is a LinearLayout.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Boolean = Java.Lang.Boolean;
using Renlaro.Eltaria.UI.UIAbstractions;
using Renlaro.eltaria.Mobile.Common.Extensions;
using Renlaro.Eltaria.Mobile.Utils;
using Renlaro.eltaria.Mobile.Services;
using Renlaro.eltaria.Mobile.UI.Extensions;
using Renlaro.eltaria.UI.UIElements.Clients;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Bonusly;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.DataObject.User;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Logging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.ViewModels.Messenger;
using Uri = Android.Net.Uri;
using Eltaria.DataObject.Subscriptions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Layouts
{
    public class PollV2RoundBackgroundTargetBinding : MvxAndroidTargetBinding
    {
        ////
        // Constructor
        ///
        public PollV2RoundBackgroundTargetBinding(object target) : base(target)
        {
        }

        ////
        // Public
        ///
        public override System.Type TargetValueType => typeof(Android.Widget.LinearLayout);

        ////
        // Privates
        ///

        protected override void SetValueImpl(object target, object value)
        {
            var linearLayout = target as Android.Widget.LinearLayout;
            var post = value as EltariaPostSdo;

            if (post != null && linearLayout != null)
            {
                Color pollBackgroundColor;

                try
                {
                    // When IsNullOrWhiteSpace reports true for TopHeaderColor, the theme's
                    // PollHeaderForeground string is parsed instead. Color.ParseColor accepts
                    // forms such as "#RRGGBB" and throws IllegalArgumentException for text it
                    // cannot read, such as "blue-ish".
                    pollBackgroundColor = Color.ParseColor(((EltariaPostQuestionnaireSdo)post.PollInfos).TopHeaderColor.IsNullOrWhiteSpace() ? ThemeService.Instance.PollHeaderForeground : ((EltariaPostQuestionnaireSdo)post.PollInfos).TopHeaderColor);
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                    // The fallback uses the theme value alone, so an unreadable header color gives
                    // the same background as a blank one.
                    pollBackgroundColor = Color.ParseColor(ThemeService.Instance.PollHeaderForeground);
                }

                // The radius of 40 pixels matches the rounded backgrounds of the other layout
                // bindings.
                var shape = new GradientDrawable();
                shape.SetCornerRadius(40);
                shape.SetColor(pollBackgroundColor);
                linearLayout.Background = shape;
            }
        }
    }
}
