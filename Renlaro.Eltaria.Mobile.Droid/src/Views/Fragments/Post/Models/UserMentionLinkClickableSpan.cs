/*
 * A clickable text span for a mentioned user. It draws its text in the color given at
 * construction. On tap it opens that user's profile through the user profile service, and it logs
 * any exception instead of letting it escape the click.
 */
using System;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Users;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Models
{
    public class UserMentionLinkClickableSpan : ClickableSpan
    {
        private string _userId;
        private Color _mentionColor;

        public UserMentionLinkClickableSpan(string userId, Color linkColor)
        {
            _userId = userId;
            _mentionColor = linkColor;
        }

        public override void UpdateDrawState(TextPaint ds)
        {
            ds.Color = _mentionColor;
        }

        public override void OnClick(View widget)
        {
            try
            {
                // A null or blank id makes the tap do nothing.
                if (!string.IsNullOrWhiteSpace(_userId))
                {
                    Guid.TryParse(_userId, out var userId);
                    UserProfileService.Instance.ShowUserProfile(userId);
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }
    }
}
