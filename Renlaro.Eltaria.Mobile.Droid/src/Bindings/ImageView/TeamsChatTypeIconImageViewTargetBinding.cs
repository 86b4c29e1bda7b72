/*
 * Picks a chat-type icon from a bound MicrosoftTeamsChatType, loads it into an ImageView through
 * Glide and tints it with the theme's foreground colour. The binding is untyped: TargetValueType
 * declares ImageView, and SetValueImpl checks the value's runtime type itself.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Resources;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.MicrosoftTeams.Enums;
using Eltaria.Mobile.Theme;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class TeamsChatTypeIconImageViewTargetBinding : MvxAndroidTargetBinding
    {
        public TeamsChatTypeIconImageViewTargetBinding(object target)
            : base(target)
        {
        }

        public override Type TargetValueType => typeof(Android.Widget.ImageView);

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null || target == null)
            {
                return;
            }

            var targetImageView = target as Android.Widget.ImageView;

            MicrosoftTeamsChatType teamsChatType;
            // Only a boxed MicrosoftTeamsChatType gets past this check; a value of any other type
            // returns without touching the view.
            if (value is MicrosoftTeamsChatType chatType)
            {
                teamsChatType = chatType;
            }
            else
            {
                return;
            }

            // Starts at the unknown icon, so every enum value other than Group and OneOnOne keeps
            // it.
            int drawableResourceId = Resource.Drawable.microsoft_teams_chat_type_unknown;
            switch (teamsChatType)
            {
                case MicrosoftTeamsChatType.Group:
                    drawableResourceId = Resource.Drawable.microsoft_teams_chat_type_group;
                    break;
                case MicrosoftTeamsChatType.OneOnOne:
                    drawableResourceId = Resource.Drawable.microsoft_teams_chat_type_one_on_one;
                    break;
            }

            GlideHelper.WithCurrentFragmentOrDefaultContext(targetImageView.Context).Load(drawableResourceId).Apply(
                new Bumptech.Glide.Request.RequestOptions()
                .Error(2131231402)).Into(targetImageView);
            // The filter is set on every set, after the load is queued, so each icon takes the
            // same foreground tint.
            targetImageView.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
        }
    }
}
