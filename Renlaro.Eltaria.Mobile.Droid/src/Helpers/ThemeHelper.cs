/*
 * Applies the app's theme to Android views and builds the CSS used for HTML content. Almost every
 * method is a static helper, most of them extension methods. Each one reads colour strings from
 * ThemeService.Instance at call time, turns them into Android colours with ToAndroidColor, and
 * sets text size, typeface, text colour, tint or background on the view it is given. Rounded and
 * circular backgrounds come from the shared factories GetRadiusCornerDrawable and
 * GetCircleDrawable near the end, and most formatters return at once on a null view. Views styled
 * before a theme change keep their old colours until they are formatted again. The two
 * ColorStateList fields are the only shared state.
 */
using System;
using System.Diagnostics;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.TextField;
using Bumptech.Glide.Request;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using Eltaria.DataObject.WallOfFame.Theme;
using Eltaria.DataObject.Channel;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    /// <summary>
    /// Extension methods must live in a non-nested, non-generic static class, so new helpers here
    /// must be static too.
    /// </summary>
    static class ThemeHelper
    {
        #region Text Sizes

        /// <summary>
        /// The sizes are passed with ComplexUnitType.Dip, so they scale with screen density but not
        /// with the user's font-size setting, as sp units would.
        /// </summary>
        public const float TextSizeSection = 17f;
        public const float TextSizeStandard = 15f;
        public const float TextSizeDate = 11f;

        #endregion

        #region View style

        /// <summary>
        /// Bold title in the standard view foreground colour. Size defaults to TextSizeSection (17)
        /// but can be overridden per call.
        /// </summary>
        public static void FormatViewTitle(this TextView control, float size = TextSizeSection)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, size);
            // Passing the current Typeface keeps the view's font family and changes only its
            // style.
            control.SetTypeface(control.Typeface, TypefaceStyle.Bold);

            ColorViewText(control);
        }

        /// <summary>
        /// The only title variant with a fixed colour: white, whatever the theme says.
        /// </summary>
        public static void FormatViewTitleChallenge(this TextView control, float size = TextSizeSection)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, size);
            control.SetTypeface(control.Typeface, TypefaceStyle.Bold);
            control.SetTextColor(Android.Graphics.Color.White);
        }

        /// <summary>
        /// Title inside a popup: same size and weight as FormatViewTitle, but in the popup title
        /// colour instead of the view foreground.
        /// </summary>
        public static void FormatViewTitleWhatsup(this TextView control, float size = TextSizeSection)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, size);
            control.SetTypeface(control.Typeface, TypefaceStyle.Bold);
            control.SetTextColor(ThemeService.Instance.PopupTitleColor.ToAndroidColor());
        }

        /// <summary>
        /// Body text of a popup, in the popup text colour; the style and size can be overridden.
        /// </summary>
        public static void FormatViewWhatsupDescText(this TextView control, TypefaceStyle style = TypefaceStyle.Normal, float size = TextSizeStandard)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, size);
            control.SetTypeface(control.Typeface, style);
            control.SetTextColor(ThemeService.Instance.PopupTextColor.ToAndroidColor());
        }

        /// <summary>
        /// Base text formatter. The chat and action-sheet helpers call it first and then replace
        /// the colour it sets.
        /// </summary>
        public static void FormatViewText(this TextView control, TypefaceStyle style = TypefaceStyle.Normal, float size = TextSizeStandard)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, size);
            control.SetTypeface(control.Typeface, style);

            ColorViewText(control);
        }

        /// <summary>
        /// The text takes PrimaryBackgroundColor, the same colour FormatProgressBar uses for the
        /// bar's tint, so the label matches the bar.
        /// </summary>
        public static void FormatViewTextProgressBar(this TextView control, TypefaceStyle style = TypefaceStyle.Normal, float size = TextSizeStandard)
        {
            if (control == null)
                return;

            control.SetTextColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
            control.SetTextSize(Android.Util.ComplexUnitType.Dip, size);
            control.SetTypeface(control.Typeface, style);
        }


        /// <summary>
        /// Makes a Button read as plain text: standard size and colour, with its background cleared
        /// by ColorButtonAsViewText.
        /// </summary>
        public static void FormatViewButtonAsTextView(this Button control, TypefaceStyle style = TypefaceStyle.Normal, float size = TextSizeStandard)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, size);
            control.SetTypeface(control.Typeface, style);

            ColorButtonAsViewText(control);
        }

        /// <summary>
        /// Link look: bold, in the button colour and underlined.
        /// </summary>
        public static void FormatViewLink(this TextView control)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Bold);
            control.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            // Assigning rather than OR-ing replaces every paint flag the view had, so
            // UnderlineText is the only flag left set.
            control.PaintFlags = PaintFlags.UnderlineText;
        }

        /// <summary>
        /// Rounded button: standard text, with theme button colours unless colour strings are
        /// given. An empty string counts as missing here because IsNullOrEmpty is used, unlike the
        /// ?? fallbacks further down.
        /// </summary>
        public static void FormatViewButton(this TextView control, string backgroundColor = "", string textColor = "")
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);

            if (string.IsNullOrEmpty(textColor))
            {
                control.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            }
            else
            {
                control.SetTextColor(textColor.ToAndroidColor());
            }
            
            // A new drawable is built on each call, so views never share one background object.
            // The 30f radius is in pixels, because GradientDrawable takes raw pixel radii.
            var backgroundShape = new GradientDrawable();
            backgroundShape.SetCornerRadius(30f);

            if (string.IsNullOrEmpty(backgroundColor))
            {
                // SetColor is given the packed ARGB int of the converted theme colour.
                backgroundShape.SetColor((int) ThemeService.Instance.ButtonsColor.ToAndroidColor());
            }
            else
            {
                backgroundShape.SetColor((int) backgroundColor.ToAndroidColor());
            }
            // This replaces the whole background, so any ripple or selector the layout defined is
            // lost.
            control.SetBackgroundDrawable(backgroundShape);
        }

        /// <summary>
        /// The popup flavour of FormatViewButton: the same shape and fallback rules, but with the
        /// popup button colours as defaults.
        /// </summary>
        public static void FormatViewButtonReadWhatsup(this TextView control, string backgroundColor = "", string textColor = "")
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);

            if (string.IsNullOrEmpty(textColor))
            {
                control.SetTextColor(ThemeService.Instance.PopupButtonTextColor.ToAndroidColor());
            }
            else
            {
                control.SetTextColor(textColor.ToAndroidColor());
            }

            var backgroundShape = new GradientDrawable();
            backgroundShape.SetCornerRadius(30f);

            if (string.IsNullOrEmpty(backgroundColor))
            {
                backgroundShape.SetColor((int) ThemeService.Instance.PopupButtonColor.ToAndroidColor());
            }
            else
            {
                backgroundShape.SetColor((int) backgroundColor.ToAndroidColor());
            }

            control.SetBackgroundDrawable(backgroundShape);
        }

        /// <summary>
        /// A rounded "cancel" button that blends into the view. Its defaults are the view
        /// foreground and background colours rather than the button colours.
        /// </summary>
        public static void FormatViewCancelButtonRounded(this TextView control, string backgroundColor = "", string textColor = "")
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);

            if (string.IsNullOrEmpty(textColor))
            {
                control.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            }
            else
            {
                control.SetTextColor(textColor.ToAndroidColor());
            }

            var backgroundShape = new GradientDrawable();
            backgroundShape.SetCornerRadius(30f);

            if (string.IsNullOrEmpty(backgroundColor))
            {
                backgroundShape.SetColor((int) ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            }
            else
            {
                backgroundShape.SetColor((int) backgroundColor.ToAndroidColor());
            }

            control.SetBackgroundDrawable(backgroundShape);
        }
        

        /// <summary>
        /// Only a name alias: the string overload delegates to FormatViewButton, and its null guard
        /// runs there.
        /// </summary>
        public static void FormatViewButtonRounded(this TextView control, string backgroundColor = "", string textColor = "")
        {
            control.FormatViewButton(backgroundColor, textColor);
        }

        /// <summary>
        /// Takes Android colours directly, with no theme fallback; both are applied exactly as
        /// given.
        /// </summary>
        public static void FormatViewButtonRounded(this TextView control, Color backgroundColor, Color textColor)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);
            control.SetTextColor(textColor);
            control.SetBackgroundDrawable(backgroundColor.GetRadiusCornerDrawable(30f));
        }

        /// <summary>
        /// Same as FormatViewButton; the compound drawables (icons) take the text colour.
        /// </summary>
        public static void FormatViewButtonRoundedWithDrawable(this TextView control, string backgroundColor = "", string textColor = "")
        {
            if (control == null)
                return;

            // The button is styled first, then its icons. The tint follows the same rule as the
            // text colour in FormatViewButton, so icons and text always match.
            control.FormatViewButton(backgroundColor, textColor);
            var tint = string.IsNullOrEmpty(textColor) ? ThemeService.Instance.ButtonsTextColor.ToAndroidColor() : textColor.ToAndroidColor();
            // GetCompoundDrawables returns four slots (start/left, top, end/right, bottom), and an
            // empty slot is null, hence the ?. below.
            foreach (var drawable in control.GetCompoundDrawables())
            {
                drawable?.SetTint(tint);
            }
        }

        /// <summary>
        /// Circular button. The style, size and both colours can be given; a null or empty colour
        /// falls back to the theme button colours.
        /// </summary>
        public static void FormatViewButtonCircle(this TextView control, TypefaceStyle style = TypefaceStyle.Normal, float size = TextSizeStandard, string backgroundColor = "", string textColor = "")
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, size);
            control.SetTypeface(control.Typeface, style);
            control.SetTextColor(string.IsNullOrEmpty(textColor) ? ThemeService.Instance.ButtonsTextColor.ToAndroidColor() : textColor.ToAndroidColor());
            var background = string.IsNullOrEmpty(backgroundColor) ? ThemeService.Instance.ButtonsColor.ToAndroidColor() : backgroundColor.ToAndroidColor();
            // The circle's size comes from the view's bounds, so a non-square view shows an oval.
            control.SetBackgroundDrawable(background.GetCircleDrawable());
        }

        /// <summary>
        /// A category or tag chip: with a colour, a 2 px outline of it filled with the colour, or
        /// with white for a light display; without one, the theme's light gray.
        /// </summary>
        public static void FormatViewTagElement(this View control, string backgroundColor = null, bool isLightDisplay = false)
        {
            if (control == null)
                return;

            var backgroundShape = new GradientDrawable();
            backgroundShape.SetCornerRadius(30f);
            // No colour means a plain filled light-gray chip, without an outline.
            if (string.IsNullOrEmpty(backgroundColor))
            {
                backgroundShape.SetColor(ThemeService.Instance.ViewLightGrayColor.ToAndroidColor());
            }
            else
            {
                // Color.ParseColor throws on a string it cannot parse, such as "12AB" without a
                // leading #. This path does not go through ToAndroidColor.
                var color = Color.ParseColor(backgroundColor);
                backgroundShape.SetStroke(2, color);
                // Light display gives a white fill with a coloured 2 px outline. Otherwise the
                // outline and fill share one colour, so the chip looks solid.
                backgroundShape.SetColor(isLightDisplay ? Color.White : color);
            }

            control.Background = backgroundShape;
        }

        /// <summary>
        /// A channel picture in a list: the picture cropped to a circle over the channel's
        /// thumbnail colour, when it has them.
        /// </summary>
        public static void FormatAdapterUserOrChannelProfilePicture(this ImageView control, ChannelSdo channel)
        {
            // Nothing happens unless both the view and the channel are present.
            if (control == null || channel == null)
                return;

            // The background is set only when a colour is given. Otherwise it keeps whatever it
            // had, which on a recycled list row may be another channel's colour.
            if (channel.ThumbnailBackgroundColor.IsNotNullOrWhiteSpace())
            {
                control.Background = channel.ThumbnailBackgroundColor.ToAndroidColor().GetCircleDrawable();
            }

            // Clearing first cancels any pending Glide load into this view. A recycled row then
            // cannot receive the previous channel's picture after the new one is set, and with no
            // URL the image is simply emptied.
            Bumptech.Glide.Glide.With(control.Context).Clear(control);
            if (channel.ChannelPictureUrl.IsNotNullOrWhiteSpace())
            {
                Bumptech.Glide.Glide.With(control.Context).Load(channel.ChannelPictureUrl)
                    .Apply(RequestOptions.CircleCropTransform())
                    .Into(control);
            }
        }

        /// <summary>
        /// A material button in the given colours; its icon takes the text colour.
        /// </summary>
        /// <summary>
        /// Colours given as text; a missing one takes the theme's button colour or button text
        /// colour.
        /// </summary>
        public static void FormatMaterialButtonWithDrawable(MaterialButton control, string backgroundColor, string textColor)
        {
            // Only null falls back to the theme here (operator ??). An empty string is handed to
            // ToAndroidColor as it stands.
            FormatMaterialButtonWithDrawable(control, (backgroundColor ?? ThemeService.Instance.ButtonsColor).ToAndroidColor(),
                (textColor ?? ThemeService.Instance.ButtonsTextColor).ToAndroidColor());
        }

        public static void FormatMaterialButtonWithDrawable(MaterialButton control, Color backgroundColor, Color textColor)
        {
            if (control == null)
                return;

            // BackgroundTintList tints the MaterialButton's own background shape, so its corner
            // and ripple styling is kept.
            control.BackgroundTintList = ColorStateList.ValueOf(backgroundColor);
            control.SetTextColor(textColor);
            // A button without an icon has a null Icon, so only the text is coloured.
            control.Icon?.SetTint(textColor);
        }

        /// <summary>
        /// A social action button in a circle: filled with the background colour, or, with stroke,
        /// only outlined in the text colour.
        /// </summary>
        public static void FormatSocialActionButtonCircleBackground(this View control, Color backgroundColor, Color textColor, bool stroke = false)
        {
            if (control == null)
                return;

            // With stroke, the fill is transparent, the 2 px outline takes the text colour, and
            // backgroundColor is not used.
            var drawable = (stroke ? Color.Transparent : backgroundColor).GetCircleDrawable();
            if (stroke)
            {
                drawable.SetStroke(2, textColor);
            }
            // Only ImageView controls get their image tinted; other views change only their
            // background.
            control.Background = drawable;
            (control as ImageView)?.SetColorFilter(textColor);
        }

        /// <summary>
        /// As FormatSocialActionButtonCircleBackground, with rounded corners.
        /// </summary>
        public static void FormatSocialActionButtonRoundedBackground(this View control, Color backgroundColor, Color textColor, bool stroke = false)
        {
            if (control == null)
                return;

            // Unlike the circle version, this one never tints the view's content; only its
            // background changes.
            var drawable = (stroke ? Color.Transparent : backgroundColor).GetRadiusCornerDrawable(30f);
            if (stroke)
            {
                drawable.SetStroke(2, textColor);
            }
            control.Background = drawable;
        }

        /// <summary>
        /// The "PDF" mark on a post: rounded, in the button colours.
        /// </summary>
        public static void FormatPdfIndicator(View control)
        {
            if (control == null)
                return;

            // Small 8 px radius. The mark's content then takes the button text colour, whether it
            // is text or an icon.
            control.Background = ThemeService.Instance.ButtonsColor.ToAndroidColor().GetRadiusCornerDrawable(8f);
            // A TextView is tested first, so a view that is both (none in the Android SDK) would
            // be handled as text.
            if (control is TextView textView)
            {
                textView.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            }
            else if (control is ImageView imageView)
            {
                imageView.SetColorFilter(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            }
        }

        /// <summary>
        /// A block of a form: rounded, in the given colour or else the edit background colour.
        /// </summary>
        public static void FormatViewLayoutBackground(View control, string backgroundColor = null)
        {
            if (control == null)
                return;

            // An empty string also selects the edit background colour.
            var color = string.IsNullOrEmpty(backgroundColor) ? ThemeService.Instance.EditBackgroundColor : backgroundColor;
            control.Background = color.ToAndroidColor().GetRadiusCornerDrawable(16f);
        }

        /// <summary>
        /// An image view with a rounded background in the given colour, its image tinted with the
        /// other one.
        /// </summary>
        public static void FormatImageView(this ImageView control, string backgroundColor, string tintColor, float radius)
        {
            if (control == null)
                return;

            // Both colour strings go straight to ToAndroidColor, with no theme fallback.
            control.Background = backgroundColor.ToAndroidColor().GetRadiusCornerDrawable(radius);
            control.SetColorFilter(tintColor.ToAndroidColor());
        }

        /// <summary>
        /// The image is clipped to rounded corners of the given radius.
        /// </summary>
        public static void FormatViewImageRounded(this ImageView control, float radius)
        {
            if (control == null)
                return;

            // The transparent rounded background supplies the outline shape, and ClipToOutline
            // then clips the image to it. Replacing the background later removes the rounding.
            control.Background = Color.Transparent.GetRadiusCornerDrawable(radius);
            control.ClipToOutline = true;
        }

        public static void FormatSpinner(View control)
        {
            if (control == null)
                return;

            // Tints the spinner's background, which includes its drop-down arrow, with the view
            // foreground colour.
            control.BackgroundTintList = ColorStateList.ValueOf(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
        }

        /// <summary>
        /// A line of an action sheet: its label and icon in the view foreground colour.
        /// </summary>
        public static void FormatActionSheetViews(TextView label, ImageView icon)
        {
            // FormatViewText tolerates a null label, and the ?. calls make a null label or icon
            // skip quietly.
            label.FormatViewText();
            label?.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            icon?.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
        }

        public static void FormatReactionsLayout(View control)
        {
            if (control == null)
                return;

            // Rounded container for the reaction picker, in the popup background colour.
            control.Background = ThemeService.Instance.PopupBackgroundColor.ToAndroidColor().GetRadiusCornerDrawable(30f);
        }

        /// <summary>
        /// Marks a reaction: a rounded background in the reactions colour.
        /// </summary>
        public static void FormatReactionBackground(View control, float radius)
        {
            if (control == null)
                return;

            // The radius is left to the caller, so pills and circles can share this colour.
            control.Background = ThemeService.Instance.ChatReactionsBackground.ToAndroidColor().GetRadiusCornerDrawable(radius);
        }

        public static void FormatExternalCommentBackground(this View control)
        {
            if (control == null)
                return;

            // A block of quoted or external content: 16 px rounded corners on the light view
            // background.
            control.Background = ThemeService.Instance.ViewBackgroundColorLight.ToAndroidColor().GetRadiusCornerDrawable(16f);
        }

        /// <summary>
        /// A separator line of the given height and colour between the list's items.
        /// </summary>
        public static void FormatRecyclerViewDefaultItemDecoration(this RecyclerView control, int height, string color)
        {
            if (control == null)
                return;

            // Each call adds one more decoration. Calling this twice on the same list draws two
            // separators, so it belongs where the list is first set up.
            var separator = new ShapeDrawable();
            separator.Paint.Color = color.ToAndroidColor();
            // The intrinsic height is the separator's thickness in pixels; DividerItemDecoration
            // reads it when it draws the line.
            separator.SetIntrinsicHeight(height);
            control.AddItemDecoration(new DividerItemDecoration(control.Context, DividerItemDecoration.Vertical) { Drawable = separator });
        }

        #region Chat

        public static void FormatChatIncomingMessageBubble(this View control)
        {
            if (control == null)
                return;

            // Incoming and outgoing bubbles differ only in the theme colour they read.
            control.Background = ThemeService.Instance.ChatIncomingMessageBackgroundColor.ToAndroidColor().GetRadiusCornerDrawable(30f);
        }

        public static void FormatChatOutcomingMessageBubble(this View control)
        {
            if (control == null)
                return;

            control.Background = ThemeService.Instance.ChatOutcomingMessageBackgroundColor.ToAndroidColor().GetRadiusCornerDrawable(30f);
        }

        /// <summary>
        /// Audio bubbles currently look exactly like text bubbles; change these bodies to style
        /// them apart.
        /// </summary>
        public static void FormatChatIncomingMessageAudioBubble(this View control) => control.FormatChatIncomingMessageBubble();

        public static void FormatChatOutcomingMessageAudioBubble(this View control) => control.FormatChatOutcomingMessageBubble();

        public static void FormatChatIncomingMessageText(this TextView control)
        {
            control.FormatViewText();
            control?.SetTextColor(ThemeService.Instance.ChatIncomingMessageForegroundColor.ToAndroidColor());
        }

        public static void FormatChatOutcomingMessageText(this TextView control)
        {
            control.FormatViewText();
            control?.SetTextColor(ThemeService.Instance.ChatOutcomingMessageForegroundColor.ToAndroidColor());
        }

        public static void FormatChatIncomingMessageTime(this TextView control)
        {
            // Timestamps use TextSizeDate (11), and the colour set after it replaces the view
            // foreground colour from FormatViewText.
            control.FormatViewText(TypefaceStyle.Normal, TextSizeDate);
            control?.SetTextColor(ThemeService.Instance.ChatIncomingDateForegroundColor.ToAndroidColor());
        }

        public static void FormatChatOutcomingMessageTime(this TextView control)
        {
            control.FormatViewText(TypefaceStyle.Normal, TextSizeDate);
            control?.SetTextColor(ThemeService.Instance.ChatOutcomingDateForegroundColor.ToAndroidColor());
        }

        /// <summary>
        /// Audio durations share the timestamp look of their message side.
        /// </summary>
        public static void FormatChatMessageIncomingAudioDuration(this TextView control) => control.FormatChatIncomingMessageTime();

        public static void FormatChatMessageOutcomingAudioDuration(this TextView control) => control.FormatChatOutcomingMessageTime();

        public static void FormatChatMessageUserName(this TextView control)
        {
            // Sender name: bold at the small date size, in the incoming user-name colour. No
            // outgoing variant exists.
            control.FormatViewText(TypefaceStyle.Bold, TextSizeDate);
            control?.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());
        }

        /// <summary>
        /// A deleted message shows its label in italics, in the system message colour.
        /// </summary>
        public static void FormatChatDeletedMessage(this TextView control)
        {
            control.FormatViewText(TypefaceStyle.Italic);
            control?.SetTextColor(ThemeService.Instance.ChatSystemMessageForegroundColor.ToAndroidColor());
        }

        public static void FormatChatIncomingMessageAudioButton(this ImageView control)
        {
            control?.SetColorFilter(ThemeService.Instance.ChatIncomingMessageForegroundColor.ToAndroidColor());
        }

        public static void FormatChatOutcomingMessageAudioButton(this ImageView control)
        {
            control?.SetColorFilter(ThemeService.Instance.ChatOutcomingMessageForegroundColor.ToAndroidColor());
        }

        public static void FormatChatFailedMessageIcon(this ImageView control)
        {
            // The failure mark is always red, whatever the theme.
            control?.SetColorFilter(Color.Red);
        }

        #endregion

        #region Wall of fame

        /// <summary>
        /// The wall of fame's own colours; one left unset, or dark mode, falls back to the theme's.
        /// The current user's row takes the podium row colours, the others the card colours.
        /// </summary>
        public static Color GetWofPodiumBorderColor(WofThemeVarsSdo theme, bool isCurrentUser)
        {
            // Example: for the current user with theme.PodiumRowBackColor null, WofColor returns
            // ThemeService.Instance.ButtonsColor, which is then converted with ToAndroidColor.
            return (isCurrentUser
                ? WofColor(theme?.PodiumRowBackColor, ThemeService.Instance.ButtonsColor)
                : WofColor(theme?.CardBackColor, ThemeService.Instance.ViewsBackgroundColor)).ToAndroidColor();
        }

        public static Color GetWofPodiumNameColor(WofThemeVarsSdo theme, bool isCurrentUser)
        {
            return (isCurrentUser
                ? WofColor(theme?.PodiumRowTextColor, ThemeService.Instance.ButtonsTextColor)
                : WofColor(theme?.CardTextColor, ThemeService.Instance.ViewsForegroundColor)).ToAndroidColor();
        }

        /// <summary>
        /// Rank and label share the name colour; give them their own logic here if they must
        /// differ.
        /// </summary>
        public static Color GetWofPodiumRankColor(WofThemeVarsSdo theme, bool isCurrentUser) => GetWofPodiumNameColor(theme, isCurrentUser);

        public static Color GetWofPodiumLabelColor(WofThemeVarsSdo theme, bool isCurrentUser) => GetWofPodiumNameColor(theme, isCurrentUser);

        private static string WofColor(System.Drawing.Color? color, string themeColor)
        {
            // A null colour or one with alpha 0 counts as unset, and the theme string is used.
            // Otherwise GetWofThemeColor picks the result and is given the theme colour as well.
            return color == null || color.Value.A == 0 ? themeColor : color.Value.GetWofThemeColor(themeColor);
        }

        /// <summary>
        /// A podium place: rounded and outlined in its border colour.
        /// </summary>
        public static void FormatWofPodiumBackground(View control, Color borderColor)
        {
            if (control == null)
                return;

            // Transparent fill with a 4 px outline, so only the border carries the colour.
            var drawable = Color.Transparent.GetRadiusCornerDrawable(16f);
            drawable.SetStroke(4, borderColor);
            control.Background = drawable;
        }

        #endregion

        public static void FormatButtonOk(this TextView control)
        {
            if (control == null)
                return;

            // Only a Button has its all-caps default turned off. A plain TextView keeps its own
            // caps setting.
            if (control is Button button)
            {
                button.SetAllCaps(false);
            }
            // The padding is in pixels (left, top, right, bottom) and is set before
            // FormatViewButton, which does not touch padding.
            control.SetPadding(70, 30, 70, 30);

            FormatViewButton(control);
        }
        
        public static void FormatButtonCancel(TextView control)
        {
            if (control == null)
                return;

            if (control is Button button)
            {
                button.SetAllCaps(false);
            }
            control.SetPadding(70, 30, 70, 30);

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);
            // A flat colour, not a rounded drawable, so the cancel button has square corners,
            // unlike FormatButtonOk.
            control.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            control.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
        }
        
        /// <summary>
        /// The shape comes from the Button drawable resource, tinted with tintColor; the text takes
        /// textColor. control must not be null, because its Context is read first.
        /// </summary>
        public static void FormatTransparentButton(Button control, Android.Graphics.Color tintColor, Android.Graphics.Color textColor)
        {
            var drawable = control.Context.GetDrawable(Resource.Drawable.Button);
            drawable.SetTint(tintColor);
            control.Background = drawable;
            control.SetTextColor(textColor);
        }

        public static void FormatImageButton(this ImageButton control, string backgroundTintColor = null, string imageColorFilter = null)
        {
            // Requires a non-null control, because its Context is read before anything else. The
            // null checks below are for the colour strings only.
            var drawable = control.Context.GetDrawable(Resource.Drawable.ImageButton);
            // Only null selects the theme button colour; an empty string is passed to
            // ToAndroidColor.
            if (backgroundTintColor == null)
            {
                drawable.SetTint(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            }
            else
            {
                drawable.SetTint(backgroundTintColor.ToAndroidColor());
            }
            control.Background = drawable;
            if (imageColorFilter == null)
            {
                control.SetColorFilter(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            }
            else
            {
                control.SetColorFilter(imageColorFilter.ToAndroidColor());
            }
        }

        public static void FormatTextViewAsButton(this TextView control, Android.Graphics.Color tintColor, Android.Graphics.Color textColor)
        {
            // Uses the ImageButton drawable, so a text view gets the same shape as the image
            // buttons.
            var drawable = control.Context.GetDrawable(Resource.Drawable.ImageButton);
            drawable.SetTint(tintColor);
            control.Background = drawable;
            control.SetTextColor(textColor);
        }

        /// <summary>
        /// Colours given as text (as the posts carry them); a missing one takes the theme's button
        /// colour (fill) or button text colour.
        /// </summary>
        public static void FormatTextViewAsButton(this TextView control, string tintColor, string textColor)
        {
            // Only null falls back to the theme, and the result goes through the Color overload
            // above.
            control.FormatTextViewAsButton((tintColor ?? ThemeService.Instance.ButtonsColor).ToAndroidColor(),
                (textColor ?? ThemeService.Instance.ButtonsTextColor).ToAndroidColor());
        }

        public static void FormatFab(this FloatingActionButton control)
        {
            if (control == null)
                return;

            // Builds a background tint list from the theme colours for enabled and disabled FABs.
            control.BackgroundTintList = new ColorStateList(
                new[]
                {
                    new int[] {},
                    new[] {Android.Resource.Attribute.Enabled},
                    new[] {-Android.Resource.Attribute.Enabled}
                },
                new int[]
                {
                    ThemeService.Instance.FabStateSelectorEnabledBgColor.ToAndroidColor(),
                    ThemeService.Instance.FabStateSelectorEnabledBgColor.ToAndroidColor(),
                    ThemeService.Instance.FabStateSelectorDisabledBgColor.ToAndroidColor()
                });

            // Mutate gives the image its own drawable state, so the tint does not spread to other
            // users of the same resource. The button must already have an image, or Drawable is
            // null.
            control.Drawable.Mutate().SetTint(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
        }

        public static void FormatSwitch(this Android.Widget.Switch control)
        {
            if (control == null)
                return;

            // Android uses the first matching state. A checked switch therefore takes the button
            // colour even when disabled, and an enabled unchecked one takes the disabled colour.
            var colorsStates = new int[][]
            {
                new int[] { Android.Resource.Attribute.StateChecked },
                new int[] { Android.Resource.Attribute.StateEnabled },
                new int[] { -Android.Resource.Attribute.Enabled }
            };

            var colors = new int[]{
                ThemeService.Instance.ButtonsColor.ToAndroidColor(),
                ThemeService.Instance.ButtonDisabledColor.ToAndroidColor(),
                ThemeService.Instance.ButtonDisabledColor.ToAndroidColor()
            };

            var stateColors = new ColorStateList(colorsStates, colors);
            // Only the thumb is tinted; the track keeps its default colours.
            control.ThumbTintList = stateColors;
        }

        /// <summary>
        /// AppCompatCheckBox derives from CheckBox, so a variable typed as AppCompatCheckBox binds
        /// to this more specific overload.
        /// </summary>
        public static void FormatViewCheckBox(this AndroidX.AppCompat.Widget.AppCompatCheckBox control)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);

            ColorCheckBox(control);
        }

        /// <summary>
        /// Plain CheckBox: the box and the text both take the view foreground colour.
        /// </summary>
        public static void FormatViewCheckBox(this CheckBox control)
        {
            if (control == null)
                return;

            control.ButtonTintList = ColorStateList.ValueOf(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);
            control.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
        }

        public static void FormatViewButtonCheckBox(CheckBox control)
        {
            if (control == null)
                return;

            // Box and text both take the button colour, so the check box reads as an action.
            control.ButtonTintList = ColorStateList.ValueOf(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);
            control.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        }

        public static void FormatViewTextDateTime(this TextView control)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeDate);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);
            // Timestamps of posts: date size (11) in the post date colour.
            control.SetTextColor(ThemeService.Instance.PostDateColor.ToAndroidColor());
        }

        /// <summary>
        /// Same colour as post dates, but the size and style can be chosen.
        /// </summary>
        public static void FormatViewTextAlertUser(TextView control, TypefaceStyle style = TypefaceStyle.Normal, float size = TextSizeStandard)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, size);
            control.SetTypeface(control.Typeface, style);
            control.SetTextColor(ThemeService.Instance.PostDateColor.ToAndroidColor());
        }

        public static void FormatFilterText(this TextView control, bool isSelected)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            // Both branches set the style, text colour and background, so calling this again on a
            // reused view fully switches it between selected and unselected.
            if (isSelected == true)
            {
                control.SetTypeface(control.Typeface, TypefaceStyle.Bold);
                control.SetTextColor(ThemeService.Instance.SelectedListItemForegroundColor.ToAndroidColor());
                control.SetBackgroundColor(ThemeService.Instance.SelectedListItemBackgroundColor.ToAndroidColor());
            }
            else
            {
                control.SetTypeface(control.Typeface, TypefaceStyle.Normal);
                control.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                control.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            }
        }


        /// <summary>
        /// Built once, when the class's static fields are initialized, from the theme colours
        /// current at that moment. Both entries are the same colour, so the hint looks the same
        /// activated or not.
        /// </summary>
        private static ColorStateList hintStateList = new ColorStateList(
            new[]
            {
                new[]
                {
                Android.Resource.Attribute.StateActivated
                },
                new int[0] // Default state
            },
            new int[]
            {
                ThemeService.Instance.EditForegroundColor.ToAndroidColor(),
                ThemeService.Instance.EditForegroundColor.ToAndroidColor(),
            }
        );

        /// <summary>
        /// Also built once at static initialization. All five entries are the light-gray colour, so
        /// the box outline never changes with enabled, focused or hovered state.
        /// </summary>
        private static ColorStateList boxStrokeColorStateList = new
            ColorStateList(
            new[]
            {
                new[] { -Android.Resource.Attribute.StateEnabled },
                new[] { Android.Resource.Attribute.StateEnabled },
                new[] { Android.Resource.Attribute.StateFocused },
                new[] { Android.Resource.Attribute.StateHovered },
                new int[0]
            },
            new int[]
            {
                ThemeService.Instance.ViewLightGrayColor.ToAndroidColor(),
                ThemeService.Instance.ViewLightGrayColor.ToAndroidColor(),
                ThemeService.Instance.ViewLightGrayColor.ToAndroidColor(),
                ThemeService.Instance.ViewLightGrayColor.ToAndroidColor(),
                ThemeService.Instance.ViewLightGrayColor.ToAndroidColor()
            }
            );
        

        public static void FormatProgressBar(this ProgressBar control)
        {
            if (control == null)
                return;

            // Tints the progress part of the bar; the track behind it is untouched.
            control.ProgressTintList = ColorStateList.ValueOf(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
        }

        public static void FormatFilterSectionTitle(TextView control)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Bold);
            // Filter section headers: upper-case bold text on the primary colours.
            control.SetAllCaps(true);
            control.SetTextColor(ThemeService.Instance.PrimaryForegroundColor.ToAndroidColor());
            control.SetBackgroundColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
        }

        /// <summary>
        /// List section headers: upper-case bold text in the section-header colours.
        /// </summary>
        public static void FormatListSectionTitle(this TextView control)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Bold);
            control.SetAllCaps(true);
            control.SetTextColor(ThemeService.Instance.SectionHeaderForegroundColor.ToAndroidColor());
            control.SetBackgroundColor(ThemeService.Instance.SectionHeaderBackgroundColor.ToAndroidColor());
        }

        #region Dialogs

        public static void FormatDialog(this View control)
        {
            if (control == null)
                return;

            // 70 px padding on every side, set before the background is replaced.
            control.SetPadding(70, 70, 70, 70);

            var backgroundShape = new GradientDrawable();
            // The 50 px radius is larger than the 30 px used for buttons, giving the dialog softer
            // corners.
            backgroundShape.SetCornerRadius(50f);
            backgroundShape.SetColor((int) ThemeService.Instance.PopupBackgroundColor.ToAndroidColor());

            control.SetBackgroundDrawable(backgroundShape);
        }

        public static void FormatDialogText(this TextView control, TypefaceStyle style = TypefaceStyle.Normal, float size = TextSizeStandard)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, size);
            control.SetTypeface(control.Typeface, style);
            control.SetTextColor(ThemeService.Instance.PopupTextColor.ToAndroidColor());
        }

        public static void FormatDialogTitle(this TextView control)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, 19f);
            control.SetTypeface(control.Typeface, TypefaceStyle.Bold);
            control.SetTextColor(ThemeService.Instance.PopupTitleColor.ToAndroidColor());
        }

        public static void FormatDialogSubTitle(TextView control)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Bold);
            control.SetTextColor(ThemeService.Instance.PopupTextColor.ToAndroidColor());
        }

        /// <summary>
        /// Primary dialog action: 70/30 px padding and a rounded popup-button-coloured background
        /// with popup button text.
        /// </summary>
        public static void FormatDialogButtonOk(this TextView control)
        {
            if (control == null)
                return;

            control.SetPadding(70, 30, 70, 30);

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);
            control.SetTextColor(ThemeService.Instance.PopupButtonTextColor.ToAndroidColor());

            var backgroundShape = new GradientDrawable();
            backgroundShape.SetCornerRadius(30f);
            backgroundShape.SetColor((int) ThemeService.Instance.PopupButtonColor.ToAndroidColor());

            control.SetBackgroundDrawable(backgroundShape);
        }

        public static void FormatDialogButtonCancel(this TextView control)
        {
            if (control == null)
                return;

            control.SetPadding(70, 30, 70, 30);

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);
            // The text takes the popup button colour and is underlined, while the background
            // matches the popup. The cancel action then reads as a link beside the OK button.
            control.SetTextColor(ThemeService.Instance.PopupButtonColor.ToAndroidColor());
            // Replaces all paint flags, as in FormatViewLink.
            control.PaintFlags = PaintFlags.UnderlineText;

            var backgroundShape = new GradientDrawable();
            backgroundShape.SetCornerRadius(30f);
            backgroundShape.SetColor((int) ThemeService.Instance.PopupBackgroundColor.ToAndroidColor());

            control.SetBackgroundDrawable(backgroundShape);
        }

        public static void FormatDialogCheckBox(CheckBox control)
        {
            if (control == null)
                return;

            // The box takes the popup button colour and the text the popup text colour.
            control.ButtonTintList = ColorStateList.ValueOf(ThemeService.Instance.PopupButtonColor.ToAndroidColor());

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);
            control.SetTextColor(ThemeService.Instance.PopupTextColor.ToAndroidColor());
        }

        public static void FormatDialogEditText(this EditText control)
        {
            if (control == null)
                return;

            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);
            control.SetTextColor(ThemeService.Instance.PopupTextColor.ToAndroidColor());
            control.SetBackgroundColor(ThemeService.Instance.EditBackgroundColor.ToAndroidColor());
            // Here the selection highlight is HighLightColor, whereas ColorEditText below uses the
            // placeholder colour for it.
            control.SetHighlightColor(ThemeService.Instance.HighLightColor.ToAndroidColor());
            control.SetHintTextColor(ThemeService.Instance.EditPlaceholderColor.ToAndroidColor());
            control.SetPadding(27, 27, 27, 27);
        }

        #endregion

        /// <summary>
        /// Large filled rounded block: 80 px padding and a 50 px radius in the button colour.
        /// </summary>
        public static void FormatSelectedItemButton(View control)
        {
            if (control == null)
                return;

            // The padding is in pixels and overwrites any padding from the layout.
            control.SetPadding(80, 80, 80, 80);

            var backgroundShape = new GradientDrawable();
            backgroundShape.SetCornerRadius(50f);
            backgroundShape.SetColor((int) ThemeService.Instance.ButtonsColor.ToAndroidColor());

            control.SetBackgroundDrawable(backgroundShape);
        }

        #endregion

        #region View de text style

        /// <summary>
        /// Shared by FormatViewTitle and FormatViewText, so the default text colour for views is
        /// changed in one place.
        /// </summary>
        private static void ColorViewText(TextView control)
        {
            control.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
        }

        private static void ColorButtonAsViewText(Button control)
        {
            control.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            // The transparent background removes the button look and leaves only the text.
            control.SetBackgroundColor(Android.Graphics.Color.Transparent);
        }

        #endregion

        #region View de edittext style

        /// <summary>
        /// Both entry points add only a null guard before the shared EditText styling in
        /// ColorEditText.
        /// </summary>
        public static void FormatViewEdit(this EditText control)
        {
            if (control == null)
                return;

            ColorEditText(control);
        }

        /// <summary>
        /// TextInputEditText derives from EditText, so it takes the same styling as FormatViewEdit.
        /// </summary>
        public static void FormatViewInputEdit(TextInputEditText control)
        {
            if (control == null)
                return;

            ColorEditText(control);
        }

        /// <summary>
        /// Callers check for null first, because this helper does not.
        /// </summary>
        private static void ColorEditText(EditText control)
        {
            control.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            control.SetTypeface(control.Typeface, TypefaceStyle.Normal);
            control.SetTextColor(ThemeService.Instance.EditForegroundColor.ToAndroidColor());
            control.SetBackgroundColor(ThemeService.Instance.EditBackgroundColor.ToAndroidColor());
            // The selection highlight reuses the placeholder colour.
            control.SetHighlightColor(ThemeService.Instance.EditPlaceholderColor.ToAndroidColor());
            control.SetHintTextColor(ThemeService.Instance.EditPlaceholderColor.ToAndroidColor());
            control.SetPadding(27, 27, 27, 27);
        }

        /// <summary>
        /// Requires a non-null editText. The text, hint and underline tint all take the single
        /// login/register form colour.
        /// </summary>
        public static void FormatLoginRegisterEditText(EditText editText)
        {
            editText.SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            editText.SetHintTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            editText.SetHintTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            // A single empty state spec matches every state, so the background (underline) has one
            // colour whether the field is focused or not.
            AndroidX.Core.View.ViewCompat.SetBackgroundTintList(editText, new ColorStateList(
                new[] {
                    new int[] { }
                },
                new int[] {
                    ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor()
                }));
        }

        public static void SetRippleEffect(View view, Android.Graphics.Color rippleColor, Android.Graphics.Color normalColor)
        {
            // The content layer shows normalColor at rest. With a null mask the ripple is confined
            // to that content, and the call replaces any existing background.
            view.Background = new RippleDrawable(ColorStateList.ValueOf(rippleColor), new ColorDrawable(normalColor), null);
        }
        #endregion

        #region ViewCheckBox

        private static void ColorCheckBox(AndroidX.AppCompat.Widget.AppCompatCheckBox control)
        {
            var color = ThemeService.Instance.ViewsForegroundColor.ToAndroidColor();
            control.SetTextColor(color);
            // A single empty state spec gives the check box the foreground colour in every state,
            // checked or not.
            control.ButtonTintList = new ColorStateList(new[] {new int[0]}, new int[] {color});
        }
        #endregion

        #region TextInputAndLayout

        /// <summary>
        /// Assumes the layout already holds an EditText; if it does not, the cast result is null
        /// and the text calls below throw.
        /// </summary>
        /// <summary>
        /// A field of the post editor: formatted as the other fields, on the edit background.
        /// </summary>
        public static void FormatTextInputAndLayoutEdit(TextInputLayout control)
        {
            if (control == null)
                return;

            // FormatTextInputAndLayout sets no background, so this line only adds the edit
            // background on top of the shared styling.
            control.FormatTextInputAndLayout();
            control.EditText?.SetBackgroundColor(ThemeService.Instance.EditBackgroundColor.ToAndroidColor());
        }

        public static void FormatTextInputAndLayout(this TextInputLayout control)
        {
            // EditText is cast to TextView only to call the text setters, since an EditText is a
            // TextView.
            TextView editText = (TextView)control.EditText;

            // Both state lists are the shared static fields, so every layout formatted here uses
            // the same objects and the colours read when they were built.
            control.SetBoxStrokeColorStateList(boxStrokeColorStateList);

            control.HintTextColor = hintStateList;
            control.DefaultHintTextColor = hintStateList;
            control.PlaceholderTextColor = hintStateList;
            editText.SetTextSize(Android.Util.ComplexUnitType.Dip, TextSizeStandard);
            // The typeface comes from the layout, not from the edit field, with the style forced
            // to Normal.
            editText.SetTypeface(control.Typeface, TypefaceStyle.Normal);
            editText.SetTextColor(ThemeService.Instance.EditForegroundColor.ToAndroidColor());
            
        }

        #endregion

        #region Graphicals

        /// <summary>
        /// Oval shape filled with the colour; the view's bounds set the circle's size.
        /// </summary>
        public static GradientDrawable GetCircleDrawable(this Color backgroundColor)
        {
            var drawable = new GradientDrawable();
            drawable.SetShape(ShapeType.Oval);
            // Eight zero radii, one x/y pair for each corner, clear any corner radius so the oval
            // shape alone sets the outline.
            drawable.SetCornerRadii(new float[8]);
            drawable.SetColor(backgroundColor);

            return drawable;
        }

        /// <summary>
        /// Rounded rectangle with every corner using the same radius in pixels; most of the rounded
        /// backgrounds in this class come from here.
        /// </summary>
        public static GradientDrawable GetRadiusCornerDrawable(this Color backgroundColor, float radius)
        {
            var drawable = new GradientDrawable();
            drawable.SetCornerRadius(radius);
            drawable.SetColor(backgroundColor);

            return drawable;
        }

        /// <summary>
        /// Rounded rectangle with a 2 px border; the 4 px variant is the circle below.
        /// </summary>
        public static GradientDrawable GetRadiusCornerDrawableWithBorder(Color backgroundColor, Color borderColor, float radius)
        {
            var drawable = backgroundColor.GetRadiusCornerDrawable(radius);
            drawable.SetStroke(2, borderColor);

            return drawable;
        }

        /// <summary>
        /// A vertical gradient of the colour, from the bottom: alpha 0 up to the given alpha.
        /// </summary>
        public static GradientDrawable GetGradientFromColor(int color, double alpha)
        {
            // The colour's own alpha is dropped, because WithAlpha rebuilds it. Example: alpha 0.6
            // gives 153 at the bottom, fading to 0 at the top.
            var c = new Color(color);
            return new GradientDrawable(GradientDrawable.Orientation.BottomTop,
                new int[] { WithAlpha(c, alpha), WithAlpha(c, 0) });
        }

        /// <summary>
        /// A vertical gradient of the colour from top to bottom, through the three alphas given
        /// (0 is transparent, 1 opaque).
        /// </summary>
        public static GradientDrawable GetDetailledGradientFromColor(int color, double topAlpha, double middleAlpha, double bottomAlpha)
        {
            // The three colours are spread evenly, so middleAlpha applies at half height.
            var c = new Color(color);
            return new GradientDrawable(GradientDrawable.Orientation.TopBottom,
                new int[] { WithAlpha(c, topAlpha), WithAlpha(c, middleAlpha), WithAlpha(c, bottomAlpha) });
        }

        private static int WithAlpha(Color color, double alpha)
        {
            // alpha is expected between 0 and 1. Math.Round rounds halves to even, so 0.5 gives
            // 127.5, which becomes 128.
            return Color.Argb((int)Math.Round(255 * alpha), color.R, color.G, color.B);
        }

        /// <summary>
        /// Filled circle with a 4 px outline in strokeColor.
        /// </summary>
        public static GradientDrawable GetCircleDrawableWithStroke(Color backgroundColor, Color strokeColor)
        {
            var drawable = backgroundColor.GetCircleDrawable();
            drawable.SetStroke(4, strokeColor);

            return drawable;
        }

        #endregion

        #region Css / Themes
        /// <summary>
        /// Base stylesheet for HTML content, with fixed light colours. GetCss appends the themed
        /// rules after it, and because later rules of equal specificity win, those appended colours
        /// replace these.
        /// </summary>
        private const string DefaultStyle = @"

body {
  word-break: break-word;
}
 
body > *:first-child {
  outline: none;
  margin-top: 0 !important;
}
 
body > *:last-child {
  margin-bottom: 0 !important;
}
 
a {
  color: #19B5FE;
  text-decoration: none;
}
 
a.absent {
  color: #cc0000;
}
 
a.anchor {
  display: block;
  padding-left: 30px;
  margin-left: -30px;
  cursor: pointer;
  position: absolute;
  top: 0;
  left: 0;
  bottom: 0;
}
 
h1, h2, h3, h4, h5, h6 {
    font-weight: 500;
  margin: 20px 0 10px;
  padding: 0;
  -webkit-font-smoothing: antialiased;
  cursor: text;
  position: relative;
}
 
h2:first-child, h1:first-child, h1:first-child + h2, h3:first-child, h4:first-child, h5:first-child, h6:first-child {
  margin-top: 0;
  padding-top: 0;
}
 
h1:hover a.anchor, h2:hover a.anchor, h3:hover a.anchor, h4:hover a.anchor, h5:hover a.anchor, h6:hover a.anchor {
  text-decoration: none;
}
 
h1 tt, h1 code {
  font-size: inherit;
}
 
h2 tt, h2 code {
  font-size: inherit;
}
 
h3 tt, h3 code {
  font-size: inherit;
}
 
h4 tt, h4 code {
  font-size: inherit;
}
 
h5 tt, h5 code {
  font-size: inherit;
}
 
h6 tt, h6 code {
  font-size: inherit;
}
 
h1 {
  font-size: 22px;
  color: black;
}
 
h2 {
  font-size: 20px;
  border-bottom: 1px solid #cccccc;
  color: black;
}
 
h3 {
  font-size: 18px;
}
 
h4 {
  font-size: 16px;
}
 
h5 {
  font-size: 16px;
}
 
h6 {
  color: #777777;
  font-size: 16px;
}
 
p, blockquote, ul, ol, dl, li, table, pre {
  margin: 15px 0;
}
 
hr {
  border: 0 none;
  color: #222222;
  height: 4px;
  padding: 0;
}
 
body > h2:first-child {
  margin-top: 0;
  padding-top: 0;
}
 
body > h1:first-child {
  margin-top: 0;
  padding-top: 0;
}
 
body > h1:first-child + h2 {
  margin-top: 0;
  padding-top: 0;
}
 
body > h3:first-child, body > h4:first-child, body > h5:first-child, body > h6:first-child {
  margin-top: 0;
  padding-top: 0;
}
 
a:first-child h1, a:first-child h2, a:first-child h3, a:first-child h4, a:first-child h5, a:first-child h6 {
  margin-top: 0;
  padding-top: 0;
}
 
h1 p, h2 p, h3 p, h4 p, h5 p, h6 p {
  margin-top: 0;
}
 
li p.first {
  display: inline-block;
}
 
ul, ol {
  padding-left: 30px;
}
 
ul :first-child, ol :first-child {
  margin-top: 0;
}
 
ul :last-child, ol :last-child {
  margin-bottom: 0;
}
 
dl {
  padding: 0;
}
 
dl dt {
  font-size: 14px;
  font-weight: bold;
  font-style: italic;
  padding: 0;
  margin: 15px 0 5px;
}
 
dl dt:first-child {
  padding: 0;
}
 
dl dt > :first-child {
  margin-top: 0;
}
 
dl dt > :last-child {
  margin-bottom: 0;
}
 
dl dd {
  margin: 0 0 15px;
  padding: 0 15px;
}
 
dl dd > :first-child {
  margin-top: 0;
}
 
dl dd > :last-child {
  margin-bottom: 0;
}
 
blockquote {
  border-left: 4px solid #dddddd;
  padding: 15px;
  margin: 15px;
  color: #777777;
}
 
blockquote > :first-child {
  margin-top: 0;
}
 
blockquote > :last-child {
  margin-bottom: 0;
}
 
table {
  padding: 0;
}
table tr {
  border-top: 1px solid #cccccc;
  background-color: white;
  margin: 0;
  padding: 0;
}
 
table tr:nth-child(2n) {
  background-color: #f8f8f8;
}
 
table tr th {
  font-weight: bold;
  border: 1px solid #cccccc;
  text-align: left;
  margin: 0;
  padding: 6px 13px;
}
 
table tr td {
  border: 1px solid #cccccc;
  text-align: left;
  margin: 0;
  padding: 6px 13px;
}
 
table tr th :first-child, table tr td :first-child {
  margin-top: 0;
}
 
table tr th :last-child, table tr td :last-child {
  margin-bottom: 0;
}
 
img {
  display: block;
  margin: 0 auto;
  height : auto!important;
  max-width: 100%;
}
 
span.frame {
  display: block;
  overflow: hidden;
}
 
span.frame > span {
  border: 1px solid #dddddd;
  display: block;
  float: left;
  overflow: hidden;
  margin: 13px 0 0;
  padding: 7px;
  width: auto;
}
 
span.frame span img {
  display: block;
  float: left;
}
 
span.frame span span {
  clear: both;
  color: #333333;
  display: block;
  padding: 5px 0 0;
}
 
span.align-center {
  display: block;
  overflow: hidden;
  clear: both;
}
 
span.align-center > span {
  display: block;
  overflow: hidden;
  margin: 13px auto 0;
  text-align: center;
}
 
span.align-center span img {
  margin: 0 auto;
  text-align: center;
}
 
span.align-right {
  display: block;
  overflow: hidden;
  clear: both;
}
 
span.align-right > span {
  display: block;
  overflow: hidden;
  margin: 13px 0 0;
  text-align: right;
}
 
span.align-right span img {
  margin: 0;
  text-align: right;
}
 
span.float-left {
  display: block;
  margin-right: 13px;
  overflow: hidden;
  float: left;
}
 
span.float-left span {
  margin: 13px 0 0;
}
 
span.float-right {
  display: block;
  margin-left: 13px;
  overflow: hidden;
  float: right;
}
 
span.float-right > span {
  display: block;
  overflow: hidden;
  margin: 13px auto 0;
  text-align: right;
}
 
code, tt {
  margin: 0 2px;
  padding: 0 5px;
  white-space: nowrap;
  border: 1px solid #eaeaea;
  background-color: #f8f8f8;
  border-radius: 3px;
}
 
pre code {
  margin: 0;
  padding: 0;
  white-space: pre;
  border: none;
  background: transparent;
}
 
.highlight pre {
  background-color: #f8f8f8;
  border: 1px solid #cccccc;
  font-size: 13px;
  line-height: 19px;
  overflow: auto;
  padding: 6px 10px;
  border-radius: 3px;
}
 
pre {
  background-color: #f8f8f8;
  border: 1px solid #cccccc;
  font-size: 13px;
  line-height: 19px;
  overflow: auto;
  padding: 6px 10px;
  border-radius: 3px;
}

figure {
    margin: 0 auto;
}

figcaption {
  font-size: 11px;
  text-align: justify;
}
 
pre code, pre tt {
  background-color: transparent;
  border: none;
}";

        public static string GetCss(string backgroundColorOverride = null)
        {
            // The order matters: the theme rules must follow DefaultStyle so that they override
            // its colours.
            var css = DefaultStyle + GetColors(backgroundColorOverride);
            return css;
        }
        private static string GetColors(string backgroundColorOverride = null)
        {
            // Only null selects the theme's post background; any other string, even an empty one,
            // is inserted as given.
            var postBackgroundColor = backgroundColorOverride == null ?
                ThemeService.Instance.PostBackgroundColor : backgroundColorOverride;
            // Theme values are strings inserted verbatim into the CSS. Example: with override
            // "#FFFFFF", the output begins "body {background-color: #FFFFFF; color: …; } p {
            // background: #FFFFFF!important; } ".
            var s = "body {" +
                        $"background-color: {postBackgroundColor}" +
                        $"; color: {ThemeService.Instance.ViewsForegroundColor}" +
                    "; } ";
            s += "p { " +
                 $"background: {postBackgroundColor}!important" +
                 "; } ";
            s += "a { " +
                 $"color: {ThemeService.Instance.ButtonsColor}" +
                 "; } ";
            s += "h1 { " +
                 $"color: {ThemeService.Instance.ViewsForegroundColor}" +
                 "; } ";
            // UseDarkMode must be exactly true for the dark values; false or null gives the light
            // ones.
            var borderColor = ThemeService.Instance.UseDarkMode == true ? "#333333" : "#cccccc";
            s += "h2 { " +
                 $"color: {ThemeService.Instance.ViewsForegroundColor}" +
                 $"; border-bottom: 1px solid { borderColor }" +
                 "; } ";
            s += "h3 { " +
                 $"color: {ThemeService.Instance.ViewsForegroundColor}" +
                 "; } ";
            s += "h4 { " +
                 $"color: {ThemeService.Instance.ViewsForegroundColor}" +
                 "; } ";
            s += "h5 { " +
                 $"color: {ThemeService.Instance.ViewsForegroundColor}" +
                 "; } ";
            var hrColor = ThemeService.Instance.UseDarkMode == true ? "#dddddd" : "#222222";
            s += "hr { " +
                 $"color: {hrColor}" +
                 "; } ";
            var blockquoteColor = ThemeService.Instance.UseDarkMode == true ? "#222222" : "#dddddd";
            s += "blockquote { " +
                 $"border-left: 4px solid {blockquoteColor}" +
                 "; } ";
            var tableColor = ThemeService.Instance.UseDarkMode == true ? "#333333" : "#cccccc";
            // Odd table rows take the post background in dark mode and white otherwise. The even
            // rows are set just below.
            var tableColorBgOdd = ThemeService.Instance.UseDarkMode == true ? postBackgroundColor : "white";
            s += "table tr { " +
                 $"border-top: 1px solid {tableColor}" +
                 $"; background-color: {tableColorBgOdd}" +
                 "; }";
            // Even rows get their own shade in each mode, so alternating rows stay
            // distinguishable.
            var tableColorBgEven = ThemeService.Instance.UseDarkMode == true ? "#070707" : "#f8f8f8";
            s += "table tr:nth-child(2n) { " +
                 $"background-color: {tableColorBgEven}" +
                 "; }";
            var tableColorBorder1 = ThemeService.Instance.UseDarkMode == true ? "#333333" : "#cccccc";
            s += "table tr th { " +
                 $"border: 1px solid {tableColorBorder1}" +
                 "; }";
            var tableColorBorder2 = ThemeService.Instance.UseDarkMode == true ? "#333333" : "#cccccc";
            s += "table tr td {" +
                 $"border: 1px solid {tableColorBorder2}" +
                 "; }";
            var spanColorBorder = ThemeService.Instance.UseDarkMode == true ? "#222222" : "#dddddd";
            s += "span.frame > span {" +
                 $"border: 1px solid {spanColorBorder}" +
                 "; }";
            var spanColor = ThemeService.Instance.UseDarkMode == true ? "#cccccc" : "#333333";
            s += "span.frame span span {" +
                $"color: {spanColor}" +
                "; }";
            var tableColorBorder3 = ThemeService.Instance.UseDarkMode == true ? "#151515" : "#eaeaea";
            var tableColorBg1 = ThemeService.Instance.UseDarkMode == true ? "#070707" : "#f8f8f8";
            s += "code, tt { " +
                 $"border: 1px solid {tableColorBorder3}" +
                 $"; background-color: {tableColorBg1}" +
                 "; }";
            var preColorBg1 = ThemeService.Instance.UseDarkMode == true ? "#070707" : "#f8f8f8";
            var preColorBorder1 = ThemeService.Instance.UseDarkMode == true ? "#333333" : "#cccccc";
            s += ".highlight pre {" +
                 $"background-color: {preColorBg1}" +
                 $"; border: 1px solid {preColorBorder1}" +
                 "; }";
            var preColorBg2 = ThemeService.Instance.UseDarkMode == true ? "#070707" : "#f8f8f8";
            var preColorBorder2 = ThemeService.Instance.UseDarkMode == true ? "#333333" : "#cccccc";
            s += "pre {" +
                 $"background-color: {preColorBg2}" +
                 $"; border: 1px solid {preColorBorder2}" +
                 "; }";
           

            // The rules are joined without newlines; the string only has to be valid CSS appended
            // after DefaultStyle.
            return s;
        }



        #endregion
    }
}
