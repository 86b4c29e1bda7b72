/*
 * Supplies the app's color palette and the CSS used to style web content, through one shared
 * ThemeService reached by Instance. Each themed color property reads the single CustomColors
 * object held in _colors. On every read it picks the Dark-suffixed field when UseDarkMode is true,
 * so flipping the flag changes later reads without touching stored data. OverrideColors copies a
 * MobileCustomColors set into that object field by field, and ResetColors swaps it for fresh
 * defaults. GetCustomizedCss turns some of those colors, plus fixed light or dark border shades,
 * into CSS custom properties that the Android and iOS stylesheet strings reference through var(),
 * so a page needs both strings together.
 */
using Eltaria.DataObject.Mobile;
using Eltaria.Mobile.Common.Configuration.Colors;
using System;

namespace Eltaria.Mobile.Theme
{
    /// <summary>
    /// State lives in two places: the static shared instance, and the per-instance _colors plus
    /// UseDarkMode. The literal colors further down ignore both, except ViewGrayColor, which
    /// follows UseDarkMode. The instance members only ever touch the instance's own state.
    /// </summary>
    public class ThemeService
    {
        /// <summary>
        /// Static and readonly, so every caller of Instance locks the same object. It is taken only
        /// while the shared instance may still be null; once the instance exists, Instance returns
        /// without locking.
        /// </summary>
        private static readonly object Instancelock = new();
        /// <summary>
        /// Null until Instance is first read, then set once inside the lock; no code here clears or
        /// replaces it afterwards.
        /// </summary>
        private static ThemeService _instance;

        /// <summary>
        /// Mutable color set behind the themed properties. OverrideColors writes into this same
        /// object rather than replacing it, while the constructor and ResetColors assign a new
        /// CustomColors, which discards earlier overrides. Properties read it at call time, so a
        /// change shows on the next read.
        /// </summary>
        private CustomColors _colors;

        /// <summary>
        /// Returns a fixed Android stylesheet for web content. Most colors are written as
        /// var(--name) and defined nowhere in this string; they come from the :root block built by
        /// GetCustomizedCss, which has to end up in the same document. In CSS, a var() naming an
        /// undefined property makes that declaration fall back to its inherited or initial value,
        /// so without the :root block, text, links and borders lose their theme colors. The
        /// blockquote text gray and the white table row background are hard-coded and follow
        /// neither the mode nor overrides. Unlike the iOS variant, no font family or size is set.
        /// </summary>
        public string GetAndroidDefaultCss()
        {
            // Verbatim string: line breaks are kept as written, and each doubled quote becomes one
            // quote character in the returned CSS. The same text comes back on every call.
            return @"
body {
    word-break: break-word;
    margin: 0;
    background-color: var(--body-background);
    color: var(--body-foreground);
}

p {
    background-color: var(--body-background);
}

a {
    color: var(--link-background);
    text-decoration: none;
}

h1, h2, h3, h4, h5, h6 {
    color: var(--title-h-foreground);
}

h2 {
    border-bottom: 1px solid var(--h2-border);
}

hr {
    border: 0;
    background-color: var(--hr-border);
    height: 2px;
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


blockquote {
    border-left: 4px solid var(--blockquote-border);
    padding: 15px;
    margin: 15px;
    color: #777777;
}


table {
    padding: 0;
    border-collapse: collapse;
}

    table tr {
        border-top: 1px solid var(--tr-border);
        background-color: white;
        margin: 0;
        padding: 0;
    }

        table tr:nth-child(2n) {
            background-color: var(--nth-border);
        }

        table tr th {
            font-weight: bold;
            border: 1px solid var(--th-border);
            text-align: left;
            margin: 0;
            padding: 6px 13px;
        }

        table tr td {
            border: 1px solid var(--td-border);
            text-align: left;
            margin: 0;
            padding: 6px 13px;
        }


img {
    display: block;
    margin: 0 auto;
    height: auto !important;
    max-width: 100%;
}

code, tt {
    margin: 0 2px;
    padding: 0 5px;
    white-space: nowrap;
    border: 1px solid var(--code-border);
    background-color: var(--code-background);
    border-radius: 3px;
}

pre code {
    margin: 0;
    padding: 0;
    white-space: pre;
    border: none;
    background: transparent;
}

pre {
    border: 1px solid var(--pre-border);
    background-color: var(--pre-background);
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

iframe {
    max-width: 100%;
}

    iframe[height=""100 % ""] {
        min - height: 220px!important;
        }
";
        }

        /// <summary>
        /// Builds one line of CSS, a ":root {...}" block declaring sixteen custom properties for
        /// the stylesheets returned by GetAndroidDefaultCss and GetIosDefaultCss. Five values come
        /// from themed properties (background, foregrounds and links), so they follow both
        /// overrides and UseDarkMode. The eleven border and block shades are literal pairs chosen
        /// only by UseDarkMode, so OverrideColors cannot change them. Nothing is escaped or
        /// validated: each value is pasted between "name: " and ";", so whatever string the color
        /// fields hold lands verbatim in the CSS.
        /// </summary>
        public string GetCustomizedCss(string backGroundColor)
        {
            // A caller-supplied color wins when given, but it only reaches --body-background;
            // foreground and link colors still come from the theme.
            var newBgColor = backGroundColor;

            // A null or empty argument falls back to ViewsBackgroundColor, resolved for the
            // current mode; for example, null with UseDarkMode true uses the stored
            // ViewsBackgroundColorDark. A string of spaces is neither null nor empty, so it is
            // passed through unchanged.
            if (string.IsNullOrEmpty(backGroundColor))
            {
                newBgColor = this.ViewsBackgroundColor;
            }

            // Example with UseDarkMode false and argument "#101010": the output starts ":root
            // {--body-background: #101010;--body-foreground: " followed by ViewsForegroundColor.
            // The fixed part reads "--h2-border:  #cccccc;--hr-border:  #222222;..." up to
            // "--pre-background:  #f8f8f8;}". The doubled space after those colons is ordinary CSS
            // whitespace. Most dark values are darker than their light twins (h2 #333333 against
            // #cccccc), while hr and blockquote swap their two grays between modes.
            var css = ":root {" +
                       "--body-background: " + newBgColor + ";" +
                        "--body-foreground: " + this.ViewsForegroundColor + ";" +
                        "--link-background: " + this.ButtonsColor + ";" +
                        "--text-foreground: " + this.ViewsForegroundColor + ";" +
                        "--title-h-foreground: " + this.ViewsForegroundColor + ";" +

                        "--h2-border:  " + (this.UseDarkMode ? "#333333" : "#cccccc") + ";" +
                        "--hr-border:  " + (this.UseDarkMode ? "#dddddd" : "#222222") + ";" +
                        "--blockquote-border:  " + (this.UseDarkMode ? "#222222" : "#dddddd") + ";" +
                        "--tr-border:  " + (this.UseDarkMode ? "#333333" : "#cccccc") + ";" +
                        "--nth-border:  " + (this.UseDarkMode ? "#070707" : "#f8f8f8") + ";" +
                        "--th-border:  " + (this.UseDarkMode ? "#333333" : "#cccccc") + ";" +
                        "--td-border:  " + (this.UseDarkMode ? "#333333" : "#cccccc") + ";" +
                        "--code-border:  " + (this.UseDarkMode ? "#151515" : "#eaeaea") + ";" +
                        "--code-background:  " + (this.UseDarkMode ? "#070707" : "#f8f8f8") + ";" +
                        "--pre-border:  " + (this.UseDarkMode ? "#333333" : "#cccccc") + ";" +
                        "--pre-background:  " + (this.UseDarkMode ? "#070707" : "#f8f8f8") + ";" +
                        "}";

            // The string holds no line breaks and is rebuilt on every call, so it reflects the
            // mode and colors at that moment; a page that keeps an old copy keeps the old colors.
            return css;
        }

        /// <summary>
        /// iOS counterpart of GetAndroidDefaultCss, with the same var(--name) references, so it too
        /// needs the :root block from GetCustomizedCss. The body rule adds a HelveticaNeue-Light
        /// font with arial and sans-serif fallbacks, 16px text and a 1.6 line height. The iframe
        /// rule carries one more declaration than the Android one. The later "margin: 0" in body
        /// repeats the earlier "margin: 0px"; both are zero, so the rendered margin is the same.
        /// </summary>
        public string GetIosDefaultCss()
        {
            // Same verbatim rules as the Android string: doubled quotes turn into single quotes in
            // the output, and the text never changes between calls.
            return @"
body {
    font-family: HelveticaNeue-Light, arial, sans-serif;
    font-size: 16px;
    line-height: 1.6;
    margin: 0px;
    word-break: break-word;
    margin: 0;
    background-color: var(--body-background);
    color: var(--body-foreground);
}

p {
    background-color: var(--body-background);
}

a {
    color: var(--link-background);
    text-decoration: none;
}

h1, h2, h3, h4, h5, h6 {
    color: var(--title-h-foreground);
}

h2 {
    border-bottom: 1px solid var(--h2-border);
}

hr {
    border: 0;
    background-color: var(--hr-border);
    height: 2px;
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


blockquote {
    border-left: 4px solid var(--blockquote-border);
    padding: 15px;
    margin: 15px;
    color: #777777;
}


table {
    padding: 0;
    border-collapse: collapse;
}

    table tr {
        border-top: 1px solid var(--tr-border);
        background-color: white;
        margin: 0;
        padding: 0;
    }

        table tr:nth-child(2n) {
            background-color: var(--nth-border);
        }

        table tr th {
            font-weight: bold;
            border: 1px solid var(--th-border);
            text-align: left;
            margin: 0;
            padding: 6px 13px;
        }

        table tr td {
            border: 1px solid var(--td-border);
            text-align: left;
            margin: 0;
            padding: 6px 13px;
        }


img {
    display: block;
    margin: 0 auto;
    height: auto !important;
    max-width: 100%;
}

code, tt {
    margin: 0 2px;
    padding: 0 5px;
    white-space: nowrap;
    border: 1px solid var(--code-border);
    background-color: var(--code-background);
    border-radius: 3px;
}

pre code {
    margin: 0;
    padding: 0;
    white-space: pre;
    border: none;
    background: transparent;
}

pre {
    border: 1px solid var(--pre-border);
    background-color: var(--pre-background);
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

iframe {
    max-width: 100%;
}

    iframe[height=""100 % ""] {
        min - height: 220px!important;
            max - height: 220px!important;
        }
";
        }

        // Const colors
        public string ForestThreesColor => "#4dbd69";
        /// <summary>
        /// These literals are fixed for the life of the instance: neither OverrideColors nor
        /// ResetColors touches them, and ViewGrayColor is the only one in the list that consults
        /// UseDarkMode.
        /// </summary>
        public string ForestCo2Color => "#4fbce7";
        public string ForestSpeciesColor => "#efb000";
        public string ForestHeaderForegroundColor => "#ffffff";
        /// <summary>
        /// In dark mode it returns ViewLightGrayColor ("#d3d3d3"), otherwise "#8E8E93". The choice
        /// is made at each read, so a view holding the returned string keeps the gray of the mode
        /// it was read in.
        /// </summary>
        public string ViewGrayColor => this.UseDarkMode ? ViewLightGrayColor : "#8E8E93";
        /// <summary>
        /// Also returned by ViewGrayColor while UseDarkMode is true, so editing this literal
        /// changes the dark-mode ViewGrayColor as well.
        /// </summary>
        public string ViewLightGrayColor => "#d3d3d3";
        public string ViewDarkGrayColor => "#4d4d4d";
        public string BadTermsColor => "#FF0000";
        public string NewsfeedCommentColor => "#6589de";
        public string PreLiveStateColor => "#f79f1f";
        public string LiveStateColor => "#ef4836";
        public string LiveEndedStateColor => "#4b6584";

        /// <summary>
        /// Three separate campaign literals with no dark variants; picking Default, Double or
        /// Triple for a campaign is up to the caller, since nothing here selects among them.
        /// </summary>
        public string CampaignHexColorDefault => "#67BD52";
        public string CampaignHexColorDouble => "#f17a73";
        public string CampaignHexColorTriple => "#eb251b";

        /// <summary>
        /// Fixed quiz palette: the title and button backgrounds share "#00B7F1", and each of the
        /// four quiz foregrounds is "#ffffff", so changing one background does not change the
        /// others.
        /// </summary>
        public string QuizzHeaderBackground => "#383f47";
        public string QuizzHeaderForeground => "#ffffff";
        public string QuizzTitleBackground => "#00B7F1";
        public string QuizzTitleForeground => "#ffffff";
        public string QuizzDescriptionBackground => "#29476F";
        public string QuizzDescriptionForeground => "#ffffff";
        public string QuizzButtonBackground => "#00B7F1";
        public string QuizzButtonForeground => "#ffffff";

        /// <summary>
        /// Fixed pair with no dark variant and no override path; it reads the same in both modes.
        /// </summary>
        public string CtaUscBackground => "#74c049";
        public string CtaUscForeground => "#ffffff";

        /// <summary>
        /// The event header background "#edba01" is the same string as
        /// CustomAccessFormPrimaryColor, and the description and title foregrounds share "#666666";
        /// each is a separate literal, so editing one leaves its twins unchanged.
        /// </summary>
        public string CtaEventHeaderBackground => "#edba01";
        public string CtaEventHeaderForeground => "#ffffff";
        public string CtaEventDescriptionBackground => "#f2f2f2";
        public string CtaEventDescriptionForeground => "#666666";
        public string CtaEventTitleForeground => "#666666";
        public string CtaEventButtonBackground => "#19b5fe";
        public string CtaEventButtonForeground => "#ffffff";

        /// <summary>
        /// Fixed poll palette, shaped like the quiz one: the title and button backgrounds share
        /// "#EA5329", and both headers use "#383f47" with a white foreground.
        /// </summary>
        public string PollHeaderBackground => "#383f47";
        public string PollHeaderForeground => "#ffffff";
        public string PollTitleBackground => "#EA5329";
        public string PollTitleForeground => "#ffffff";
        public string PollDescriptionBackground => "#F7F7F7";
        public string PollDescriptionForeground => "#ffffff";
        public string PollButtonBackground => "#EA5329";
        public string PollButtonForeground => "#ffffff";
        
        /// <summary>
        /// Fixed access-form pair that returns the same value whatever UseDarkMode holds.
        /// </summary>
        public string CustomAccessFormPrimaryColor => "#edba01";
        public string CustomAccessFormSecondaryColor => "#212121";

        /// <summary>
        /// A packed integer with the same six hex digits as CustomAccessFormPrimaryColor, that is
        /// 0x00EDBA01; the top byte is zero, so no alpha component is encoded in it.
        /// </summary>
        public int EltariaYellowColor => 0xedba01;

        /// <summary>
        /// Lazily creates the shared instance with double-checked locking. The outer null test lets
        /// every read after creation skip the lock. The inner test, run while holding Instancelock,
        /// stops two threads that both saw null from each constructing a ThemeService, with one
        /// overwriting the other's.
        /// </summary>
        public static ThemeService Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Only callers that race while _instance is still null contend here.
                    lock (Instancelock)
                    {
                        // Checked again because another thread may have created the instance
                        // between the outer test and this thread acquiring the lock.
                        if (_instance == null)
                        {
                            _instance = new ThemeService();
                        }
                    }
                }

                // From here on each caller gets the same object, so UseDarkMode and overrides set
                // through Instance are seen by all users of Instance.
                return _instance;
            }
        }

        /// <summary>
        /// Read by each themed property and by GetCustomizedCss at call time. It is not part of
        /// _colors, so ResetColors and OverrideColors leave it unchanged. It starts false, so a new
        /// instance is in light mode until a caller sets it.
        /// </summary>
        public bool UseDarkMode { get; set; }

        /// <summary>
        /// Public, so code can also build its own ThemeService. Such an instance has its own
        /// _colors and UseDarkMode and is not the object Instance returns; changes to it are not
        /// seen through Instance.
        /// </summary>
        public ThemeService()
        {
            // Init with standard colors
            this._colors = new CustomColors();
        }

        /// <summary>
        /// Drops all overrides by assigning a fresh CustomColors, so later reads return its
        /// defaults again; UseDarkMode stays as set. An OverrideColors call after this writes into
        /// the new object.
        /// </summary>
        public void ResetColors()
        {
            this._colors = new CustomColors();
        }

        /// <summary>
        /// Pattern shared by the themed properties below: each read tests UseDarkMode and returns
        /// either the Dark-suffixed or the plain field of _colors. Nothing is cached, so the answer
        /// changes as soon as the flag or the stored colors do.
        /// </summary>
        public string StatusBarColor => this.UseDarkMode ? this._colors.StatusBarColorDark : this._colors.StatusBarColor;

        /// <summary>
        /// Tests for white by lowercasing StatusBarColor and looking for "fff" anywhere in it.
        /// "#FFFFFF" becomes "#ffffff" and gives true, while "#000000" gives false. The short form
        /// "#fff" also counts, and so does any value containing that run, such as "#00ffff". A null
        /// StatusBarColor makes ToLower throw NullReferenceException.
        /// </summary>
        public bool StatusBarColorIsWhite => this.StatusBarColor.ToLower().Contains("fff");

        /// <summary>
        /// The 80-alpha variant is stored separately and nothing here derives it from the plain
        /// background, so an override must set both for them to stay related.
        /// </summary>
        public string PrimaryBackgroundColor => this.UseDarkMode ? this._colors.PrimaryBackgroundColorDark : this._colors.PrimaryBackgroundColor;
        public string PrimaryBackgroundColor80Alpha => this.UseDarkMode ? this._colors.PrimaryBackgroundColor80AlphaDark : this._colors.PrimaryBackgroundColor80Alpha;
        /// <summary>
        /// Also the fallback --body-background in GetCustomizedCss when the caller passes null or
        /// an empty string.
        /// </summary>
        public string ViewsBackgroundColor => this.UseDarkMode ? this._colors.ViewsBackgroundColorDark : this._colors.ViewsBackgroundColor;
        public string ViewBackgroundColorLight => this.UseDarkMode ? this._colors.ViewBackgroundColorLightDark : this._colors.ViewBackgroundColorLight;
        public string PrimaryForegroundColor => this.UseDarkMode ? this._colors.PrimaryForegroundColorDark : this._colors.PrimaryForegroundColor;
        /// <summary>
        /// Feeds three CSS variables in GetCustomizedCss (--body-foreground, --text-foreground and
        /// --title-h-foreground), so changing it recolors body text and every heading level in web
        /// content.
        /// </summary>
        public string ViewsForegroundColor => this.UseDarkMode ? this._colors.ViewsForegroundColorDark : this._colors.ViewsForegroundColor;
        public string ViewsForegroundAlternateColor => this.UseDarkMode ? this._colors.ViewsForegroundAlternateColorDark : this._colors.ViewsForegroundAlternateColor;
        public string ViewsForegroundColorLight => this.UseDarkMode ? this._colors.ViewsForegroundColorLightDark : this._colors.ViewsForegroundColorLight;

        /// <summary>
        /// Light and dark values are separate stored fields, so a missing dark value in an override
        /// is not filled from the light one.
        /// </summary>
        public string SectionHeaderBackgroundColor => this.UseDarkMode ? this._colors.SectionHeaderBackgroundColorDark : this._colors.SectionHeaderBackgroundColor;
        public string SectionHeaderForegroundColor => this.UseDarkMode ? this._colors.SectionHeaderForegroundColorDark : this._colors.SectionHeaderForegroundColor;

        public string SelectedListItemBackgroundColor => this.UseDarkMode ? this._colors.SelectedListItemBackgroundColorDark : this._colors.SelectedListItemBackgroundColor;
        public string SelectedListItemForegroundColor => this.UseDarkMode ? this._colors.SelectedListItemForegroundColorDark : this._colors.SelectedListItemForegroundColor;
        public string ListSeparatorColor => this.UseDarkMode ? this._colors.ListSeparatorColorDark : this._colors.ListSeparatorColor;

        /// <summary>
        /// Unlike the surrounding properties, the splash and login-form getters here read only the
        /// plain fields and return the same value whatever UseDarkMode holds.
        /// </summary>
        public string SplashBackgroundColor => this._colors.SplashBackgroundColor;
        public string SplashLoaderColor => this._colors.SplashLoaderColor;

        public string LoginRegisterFormBackgroundColor => this._colors.LoginRegisterFormBackgroundColor;
        public string LoginRegisterFormItemsColor => this._colors.LoginRegisterFormItemsColor;

        /// <summary>
        /// Side menu colors. Each getter reads its own named field pair, which OverrideColors
        /// writes from the matching MobileCustomColors members.
        /// </summary>
        public string MenuHeaderBackgroundColor => this.UseDarkMode ? this._colors.MenuHeaderBackgroundColorDark : this._colors.MenuHeaderBackgroundColor;
        public string MenuHeaderForegroundColor => this.UseDarkMode ? this._colors.MenuHeaderForegroundColorDark : this._colors.MenuHeaderForegroundColor;
        public string MenuBackgroundColor => this.UseDarkMode ? this._colors.MenuBackgroundColorDark : this._colors.MenuBackgroundColor;
        public string MenuSeparatorColor => this.UseDarkMode ? this._colors.MenuSeparatorColorDark : this._colors.MenuSeparatorColor;
        public string MenuTextColor => this.UseDarkMode ? this._colors.MenuTextColorDark : this._colors.MenuTextColor;
        public string MenuIconColor => this.UseDarkMode ? this._colors.MenuIconColorDark : this._colors.MenuIconColor;

        /// <summary>
        /// Background plus selected and unselected item colors; which item is selected is not known
        /// here, so callers choose between the two.
        /// </summary>
        public string BottomMenuBackgroundColor => this.UseDarkMode ? this._colors.BottomMenuBackgroundColorDark : this._colors.BottomMenuBackgroundColor;
        public string BottomMenuSelected => this.UseDarkMode ? this._colors.BottomMenuSelectedDark : this._colors.BottomMenuSelected;
        public string BottomMenuUnselected => this.UseDarkMode ? this._colors.BottomMenuUnselectedDark : this._colors.BottomMenuUnselected;

        /// <summary>
        /// Top bar pair; like the others, it is resolved per read, so a toolbar must be restyled to
        /// follow a mode change.
        /// </summary>
        public string TopMenuBackgroundColor => this.UseDarkMode ? this._colors.TopMenuBackgroundColorDark : this._colors.TopMenuBackgroundColor;
        public string TopMenuForegroundColor => this.UseDarkMode ? this._colors.TopMenuForegroundColorDark : this._colors.TopMenuForegroundColor;

        /// <summary>
        /// Colors come in done/not-done pairs for likes, comments and shares; choosing one from the
        /// user's state is left to callers.
        /// </summary>
        public string ActionLikeLikedColor => this.UseDarkMode ? this._colors.ActionLikeLikedColorDark : this._colors.ActionLikeLikedColor;
        public string ActionLikeNotLikedColor => this.UseDarkMode ? this._colors.ActionLikeNotLikedColorDark : this._colors.ActionLikeNotLikedColor;
        public string ActionCommentCommentedColor => this.UseDarkMode ? this._colors.ActionCommentCommentedColorDark : this._colors.ActionCommentCommentedColor;
        public string ActionCommentNotCommentedColor => this.UseDarkMode ? this._colors.ActionCommentNotCommentedColorDark : this._colors.ActionCommentNotCommentedColor;
        public string ActionShareSharedColor => this.UseDarkMode ? this._colors.ActionShareSharedColorDark : this._colors.ActionShareSharedColor;
        public string ActionShareNotSharedColor => this.UseDarkMode ? this._colors.ActionShareNotSharedColorDark : this._colors.ActionShareNotSharedColor;

        /// <summary>
        /// Wall and post colors are independent fields, so overriding the post header does not
        /// change the date or body background.
        /// </summary>
        public string WallBackgroundColor => this.UseDarkMode ? this._colors.WallBackgroundColorDark : this._colors.WallBackgroundColor;
        public string PostHeaderBackgroundColor => this.UseDarkMode ? this._colors.PostHeaderBackgroundColorDark : this._colors.PostHeaderBackgroundColor;
        public string PostHeaderForegroundColor => this.UseDarkMode ? this._colors.PostHeaderForegroundColorDark : this._colors.PostHeaderForegroundColor;
        public string PostDateColor => this.UseDarkMode ? this._colors.PostDateColorDark : this._colors.PostDateColor;
        public string PostBackgroundColor => this.UseDarkMode ? this._colors.PostBackgroundColorDark : this._colors.PostBackgroundColor;

        public string PostSocialNetworkIconColor => this.UseDarkMode ? this._colors.PostSocialNetworkIconColorDark : this._colors.PostSocialNetworkIconColor;

        /// <summary>
        /// Current and default carousel indicator colors sit beside the card title and gradient
        /// colors; deciding which indicator is current is the caller's job.
        /// </summary>
        public string CarouselCurrent => this.UseDarkMode ? this._colors.CarouselCurrentDark : this._colors.CarouselCurrent;
        public string CardCarouselTitleColor => this.UseDarkMode ? this._colors.CardCarouselTitleColorDark : this._colors.CardCarouselTitleColor;
        public string CarouselDefault => this.UseDarkMode ? this._colors.CarouselDefaultDark : this._colors.CarouselDefault;
        public string CardCarouselGradientColor => this.UseDarkMode ? this._colors.CardCarouselGradientColorDark : this._colors.CardCarouselGradientColor;

        public string CardBackgroundDefaultColor => this.UseDarkMode ? this._colors.CardBackgroundDefaultColorDark : this._colors.CardBackgroundDefaultColor;

        /// <summary>
        /// Popup background, title, text and button colors are returned as stored; nothing checks
        /// that a text color differs from the background it is drawn on.
        /// </summary>
        public string PopupBackgroundColor => this.UseDarkMode ? this._colors.PopupBackgroundColorDark : this._colors.PopupBackgroundColor;
        public string PopupTitleColor => this.UseDarkMode ? this._colors.PopupTitleColorDark : this._colors.PopupTitleColor;
        public string PopupTextColor => this.UseDarkMode ? this._colors.PopupTextColorDark : this._colors.PopupTextColor;
        public string PopupButtonColor => this.UseDarkMode ? this._colors.PopupButtonColorDark : this._colors.PopupButtonColor;
        public string PopupButtonTextColor => this.UseDarkMode ? this._colors.PopupButtonTextColorDark : this._colors.PopupButtonTextColor;

        /// <summary>
        /// Three unrelated single colors that follow the same light/dark switch.
        /// </summary>
        public string ProgressBarColor => this.UseDarkMode ? this._colors.ProgressBarColorDark : this._colors.ProgressBarColor;
        public string HighLightColor => this.UseDarkMode ? this._colors.HighLightColorDark : this._colors.HighLightColor;
        public string GoUpIconColor => this.UseDarkMode ? this._colors.GoUpIconColorDark : this._colors.GoUpIconColor;


        /// <summary>
        /// Also becomes --link-background in GetCustomizedCss, so anchors in web content take the
        /// button color of the current mode.
        /// </summary>
        public string ButtonsColor => this.UseDarkMode ? this._colors.ButtonsColorDark : this._colors.ButtonsColor;
        public string ButtonsTextColor => this.UseDarkMode ? this._colors.ButtonsTextColorDark : this._colors.ButtonsTextColor;
        /// <summary>
        /// Disabled colors are separate stored fields rather than a tint of the enabled ones, so
        /// they do not change when ButtonsColor is overridden.
        /// </summary>
        public string ButtonDisabledColor => this.UseDarkMode ? this._colors.ButtonDisabledColorDark : this._colors.ButtonDisabledColor;
        public string ButtonsDisabledTextColor => this.UseDarkMode ? this._colors.ButtonsDisabledTextColorDark : this._colors.ButtonsDisabledTextColor;


        /// <summary>
        /// Enabled and disabled backgrounds for the floating button; the caller picks one by state.
        /// </summary>
        public string FabStateSelectorEnabledBgColor => this.UseDarkMode ? this._colors.FabStateSelectorEnabledBgColorDark : this._colors.FabStateSelectorEnabledBgColor;
        public string FabStateSelectorDisabledBgColor => this.UseDarkMode ? this._colors.FabStateSelectorDisabledBgColorDark : this._colors.FabStateSelectorDisabledBgColor;

        /// <summary>
        /// Background and text for unread notifications; read notifications have no color of their
        /// own here.
        /// </summary>
        public string NotificationUnreadBgColor => this.UseDarkMode ? this._colors.NotificationUnreadBgColorDark : this._colors.NotificationUnreadBgColor;
        public string NotificationUnreadTextColor => this.UseDarkMode ? this._colors.NotificationUnreadTextColorDark : this._colors.NotificationUnreadTextColor;

        /// <summary>
        /// Background, text and placeholder for edit fields, each switched by mode independently.
        /// </summary>
        public string EditBackgroundColor => this.UseDarkMode ? this._colors.EditBackgroundColorDark : this._colors.EditBackgroundColor;
        public string EditForegroundColor => this.UseDarkMode ? this._colors.EditForegroundColorDark : this._colors.EditForegroundColor;
        public string EditPlaceholderColor => this.UseDarkMode ? this._colors.EditPlaceholderColorDark : this._colors.EditPlaceholderColor;

        public string UgcChooserBackgroundColor => this.UseDarkMode ? this._colors.UgcChooserBackgroundColorDark : this._colors.UgcChooserBackgroundColor;

        /// <summary>
        /// Two pairs, plain and Current, each with a background and a foreground; which entry uses
        /// the Current pair is decided by callers.
        /// </summary>
        public string PodiumBackgroundColor => this.UseDarkMode ? this._colors.PodiumBackgroundColorDark : this._colors.PodiumBackgroundColor;
        public string PodiumForegroundColor => this.UseDarkMode ? this._colors.PodiumForegroundColorDark : this._colors.PodiumForegroundColor;
        public string PodiumCurrentBackgroundColor => this.UseDarkMode ? this._colors.PodiumCurrentBackgroundColorDark : this._colors.PodiumCurrentBackgroundColor;
        public string PodiumCurrentForegroundColor => this.UseDarkMode ? this._colors.PodiumCurrentForegroundColorDark : this._colors.PodiumCurrentForegroundColor;

        /// <summary>
        /// Header and body pairs for current, incoming and ended challenge lists, followed by
        /// single colors keyed by challenge state; mapping a state to its color happens in callers.
        /// </summary>
        public string CurrentChallengeHeaderBackground => this.UseDarkMode ? this._colors.CurrentChallengeHeaderBackgroundDark : this._colors.CurrentChallengeHeaderBackground;
        public string CurrentChallengeBackground => this.UseDarkMode ? this._colors.CurrentChallengeBackgroundDark : this._colors.CurrentChallengeBackground;
        public string IncomingChallengesHeaderBackground => this.UseDarkMode ? this._colors.IncomingChallengesHeaderBackgroundDark : this._colors.IncomingChallengesHeaderBackground;
        public string IncomingChallengesBackground => this.UseDarkMode ? this._colors.IncomingChallengesBackgroundDark : this._colors.IncomingChallengesBackground;
        public string EndedChallengesHeaderBackground => this.UseDarkMode ? this._colors.EndedChallengesHeaderBackgroundDark : this._colors.EndedChallengesHeaderBackground;
        public string EndedChallengesBackground => this.UseDarkMode ? this._colors.EndedChallengesBackgroundDark : this._colors.EndedChallengesBackground;
        public string ChallengeDescriptionBackground => this.UseDarkMode ? this._colors.ChallengeDescriptionBackgroundDark : this._colors.ChallengeDescriptionBackground;
        public string ChallengeOrange => this.UseDarkMode ? this._colors.ChallengeOrangeDark : this._colors.ChallengeOrange;
        public string ChallengeCountdown => this.UseDarkMode ? this._colors.ChallengeCountdownDark : this._colors.ChallengeCountdown;
        public string ChallengeInprogress => this.UseDarkMode ? this._colors.ChallengeInprogressDark : this._colors.ChallengeInprogress;
        public string ChallengeCreated => this.UseDarkMode ? this._colors.ChallengeCreatedDark : this._colors.ChallengeCreated;
        public string ChallengeDefault => this.UseDarkMode ? this._colors.ChallengeDefaultDark : this._colors.ChallengeDefault;
        public string ChallengeRegisterbuttonbg => this.UseDarkMode ? this._colors.ChallengeRegisterbuttonbgDark : this._colors.ChallengeRegisterbuttonbg;
        public string ChallengeRegisterbuttontext => this.UseDarkMode ? this._colors.ChallengeRegisterbuttontextDark : this._colors.ChallengeRegisterbuttontext;

        /// <summary>
        /// Background and icon for the UGC popup button, switched by mode.
        /// </summary>
        public string UgcPopupBtnBackgroundColor => this.UseDarkMode ? this._colors.UgcPopupBtnBackgroundColorDark : this._colors.UgcPopupBtnBackgroundColor;
        public string UgcPopupBtnIconColor => this.UseDarkMode ? this._colors.UgcPopupBtnIconColorDark : this._colors.UgcPopupBtnIconColor;

        /// <summary>
        /// Title, empty-state title and line colors for badges, each a separate stored pair.
        /// </summary>
        public string BadgesTitleColor => this.UseDarkMode ? this._colors.BadgesTitleColorDark : this._colors.BadgesTitleColor;
        public string NoBadgesTitleColor => this.UseDarkMode ? this._colors.NoBadgesTitleColorDark : this._colors.NoBadgesTitleColor;
        public string BadgesLineColor => this.UseDarkMode ? this._colors.BadgesLineColorDark : this._colors.BadgesLineColor;

        /// <summary>
        /// Graph title, period button and carousel indicator colors for the activity screen.
        /// </summary>
        public string MyActivityGraphTitleColor => this.UseDarkMode ? this._colors.MyActivityGraphTitleColorDark : this._colors.MyActivityGraphTitleColor;
        public string MyActivityPeriodBtnColor => this.UseDarkMode ? this._colors.MyActivityPeriodBtnColorDark : this._colors.MyActivityPeriodBtnColor;
        public string MyActivityCarouselDefaultColor => this.UseDarkMode ? this._colors.MyActivityCarouselDefaultColorDark : this._colors.MyActivityCarouselDefaultColor;
        public string MyActivityCarouselCurrentColor => this.UseDarkMode ? this._colors.MyActivityCarouselCurrentColorDark : this._colors.MyActivityCarouselCurrentColor;

        /// <summary>
        /// Header and header text colors shared by polls and quizzes, unlike the fixed Poll and
        /// Quizz literals above, which ignore the mode.
        /// </summary>
        public string PollQuizzDefaultHeaderColor => this.UseDarkMode ? this._colors.PollQuizzDefaultHeaderColorDark : this._colors.PollQuizzDefaultHeaderColor;
        public string PollQuizzDefaultHeaderTextColor => this.UseDarkMode ? this._colors.PollQuizzDefaultHeaderTextColorDark : this._colors.PollQuizzDefaultHeaderTextColor;

        /// <summary>
        /// Chat colors: each getter reads a field named exactly like itself, with "Dark" added for
        /// dark mode, so new chat colors need matching names in CustomColors and in the copy list
        /// of OverrideColors.
        /// </summary>
        public string ChatOutcomingMessageBackgroundColor => this.UseDarkMode ? this._colors.ChatOutcomingMessageBackgroundColorDark : this._colors.ChatOutcomingMessageBackgroundColor;
        public string ChatOutcomingMessageForegroundColor => this.UseDarkMode ? this._colors.ChatOutcomingMessageForegroundColorDark : this._colors.ChatOutcomingMessageForegroundColor;
        public string ChatOutcomingDateForegroundColor => this.UseDarkMode ? this._colors.ChatOutcomingDateForegroundColorDark : this._colors.ChatOutcomingDateForegroundColor;
        public string ChatOutcomingLinkForegroundColor => this.UseDarkMode ? this._colors.ChatOutcomingLinkForegroundColorDark : this._colors.ChatOutcomingLinkForegroundColor;

        /// <summary>
        /// Incoming messages add a user-name color that outgoing ones do not have.
        /// </summary>
        public string ChatIncomingUserNameForegroundColor => this.UseDarkMode ? this._colors.ChatIncomingUserNameForegroundColorDark : this._colors.ChatIncomingUserNameForegroundColor;
        public string ChatIncomingMessageBackgroundColor => this.UseDarkMode ? this._colors.ChatIncomingMessageBackgroundColorDark : this._colors.ChatIncomingMessageBackgroundColor;
        public string ChatIncomingMessageForegroundColor => this.UseDarkMode ? this._colors.ChatIncomingMessageForegroundColorDark : this._colors.ChatIncomingMessageForegroundColor;
        public string ChatIncomingDateForegroundColor => this.UseDarkMode ? this._colors.ChatIncomingDateForegroundColorDark : this._colors.ChatIncomingDateForegroundColor;

        /// <summary>
        /// Colors for a replied-to message shown inside a bubble, with a separate header
        /// foreground.
        /// </summary>
        public string ChatReplyBackgroundColor => this.UseDarkMode ? this._colors.ChatReplyBackgroundColorDark : this._colors.ChatReplyBackgroundColor;
        public string ChatReplyForegroundColor => this.UseDarkMode ? this._colors.ChatReplyForegroundColorDark : this._colors.ChatReplyForegroundColor;
        public string ChatReplyHeaderForegroundColor => this.UseDarkMode ? this._colors.ChatReplyHeaderForegroundColorDark : this._colors.ChatReplyHeaderForegroundColor;

        /// <summary>
        /// Reaction colors: the panel background, and the background, stroke and text of each
        /// reaction chip.
        /// </summary>
        public string ChatReactionsBackground => this.UseDarkMode ? this._colors.ChatReactionsBackgroundDark : this._colors.ChatReactionsBackground;
        public string ChatReactionsMsgBackground => this.UseDarkMode ? this._colors.ChatReactionsMsgBackgroundDark : this._colors.ChatReactionsMsgBackground;
        public string ChatReactionsMsgStroke => this.UseDarkMode ? this._colors.ChatReactionsMsgStrokeDark : this._colors.ChatReactionsMsgStroke;
        public string ChatReactionsMsgForegroundColor => this.UseDarkMode ? this._colors.ChatReactionsMsgForegroundColorDark : this._colors.ChatReactionsMsgForegroundColor;

        /// <summary>
        /// Background and foreground for the message input element.
        /// </summary>
        public string ChatInputElementBackgroundColor => this.UseDarkMode ? this._colors.ChatInputElementBackgroundColorDark : this._colors.ChatInputElementBackgroundColor;
        public string ChatInputElementForegroundColor => this.UseDarkMode ? this._colors.ChatInputElementForegroundColorDark : this._colors.ChatInputElementForegroundColor;

        /// <summary>
        /// Single text color for system messages; no background is themed for them.
        /// </summary>
        public string ChatSystemMessageForegroundColor => this.UseDarkMode ? this._colors.ChatSystemMessageForegroundColorDark : this._colors.ChatSystemMessageForegroundColor;

        /// <summary>
        /// Copies colors from a MobileCustomColors into the existing _colors object, pair by pair,
        /// plain field first and then its Dark twin. Assignments are unconditional, so a null or
        /// empty source field overwrites whatever _colors held; a partial override needs a fully
        /// populated source. Because the same object is mutated, later property reads and
        /// GetCustomizedCss see the new values right away. UseDarkMode and the fixed literals are
        /// not touched.
        /// </summary>
        public void OverrideColors(MobileCustomColors colors)
        {
            // Replacing null keeps the member reads below from throwing. The result is an override
            // with a default MobileCustomColors, whose values need not match the CustomColors
            // defaults that ResetColors restores.
            if (colors == null)
            {
                colors = new MobileCustomColors();
            }

            // Adding a themed color takes a field pair in both color classes, a getter above and a
            // pair of assignments here; without the assignments, overrides leave that color at its
            // default.
            this._colors.StatusBarColor = colors.StatusBarColor;
            this._colors.StatusBarColorDark = colors.StatusBarColorDark;

            this._colors.PrimaryBackgroundColor = colors.PrimaryBackgroundColor;
            this._colors.PrimaryBackgroundColorDark = colors.PrimaryBackgroundColorDark;

            this._colors.PrimaryBackgroundColor80Alpha = colors.PrimaryBackgroundColor80Alpha;
            this._colors.PrimaryBackgroundColor80AlphaDark = colors.PrimaryBackgroundColor80AlphaDark;

            // This pair also supplies the fallback body background of the web CSS, so overriding
            // it restyles pages that pass no background.
            this._colors.ViewsBackgroundColor = colors.ViewsBackgroundColor;
            this._colors.ViewsBackgroundColorDark = colors.ViewsBackgroundColorDark;

            this._colors.ViewBackgroundColorLight = colors.ViewBackgroundColorLight;
            this._colors.ViewBackgroundColorLightDark = colors.ViewBackgroundColorLightDark;

            this._colors.PrimaryForegroundColor = colors.PrimaryForegroundColor;
            this._colors.PrimaryForegroundColorDark = colors.PrimaryForegroundColorDark;

            // This pair drives three CSS variables in GetCustomizedCss, so overriding it changes
            // text and heading colors in web content too.
            this._colors.ViewsForegroundColor = colors.ViewsForegroundColor;
            this._colors.ViewsForegroundColorDark = colors.ViewsForegroundColorDark;

            this._colors.ViewsForegroundAlternateColor = colors.ViewsForegroundAlternateColor;
            this._colors.ViewsForegroundAlternateColorDark = colors.ViewsForegroundAlternateColorDark;

            this._colors.ViewsForegroundColorLight = colors.ViewsForegroundColorLight;
            this._colors.ViewsForegroundColorLightDark = colors.ViewsForegroundColorLightDark;

            this._colors.StatusBarColor = colors.StatusBarColor;
            this._colors.StatusBarColorDark = colors.StatusBarColorDark;

            // Section header and list colors are copied as separate light and dark values, never
            // derived from each other.
            this._colors.SectionHeaderBackgroundColor = colors.SectionHeaderBackgroundColor;
            this._colors.SectionHeaderBackgroundColorDark = colors.SectionHeaderBackgroundColorDark;

            this._colors.SectionHeaderForegroundColor = colors.SectionHeaderForegroundColor;
            this._colors.SectionHeaderForegroundColorDark = colors.SectionHeaderForegroundColorDark;

            this._colors.SelectedListItemBackgroundColor = colors.SelectedListItemBackgroundColor;
            this._colors.SelectedListItemBackgroundColorDark = colors.SelectedListItemBackgroundColorDark;

            this._colors.SelectedListItemForegroundColor = colors.SelectedListItemForegroundColor;
            this._colors.SelectedListItemForegroundColorDark = colors.SelectedListItemForegroundColorDark;

            this._colors.ListSeparatorColor = colors.ListSeparatorColor;
            this._colors.ListSeparatorColorDark = colors.ListSeparatorColorDark;

            this._colors.SplashBackgroundColor = colors.SplashBackgroundColor;
            this._colors.SplashBackgroundColorDark = colors.SplashBackgroundColorDark;

            this._colors.SplashLoaderColor = colors.SplashLoaderColor;
            this._colors.SplashLoaderColorDark = colors.SplashLoaderColorDark;

            this._colors.LoginRegisterFormBackgroundColor = colors.LoginRegisterFormBackgroundColor;
            this._colors.LoginRegisterFormBackgroundColorDark = colors.LoginRegisterFormBackgroundColorDark;

            this._colors.LoginRegisterFormItemsColor = colors.LoginRegisterFormItemsColor;
            this._colors.LoginRegisterFormItemsColorDark = colors.LoginRegisterFormItemsColorDark;

            // Six menu pairs: header, body, separator, text and icon colors all come straight from
            // the source.
            this._colors.MenuHeaderBackgroundColor = colors.MenuHeaderBackgroundColor;
            this._colors.MenuHeaderBackgroundColorDark = colors.MenuHeaderBackgroundColorDark;

            this._colors.MenuHeaderForegroundColor = colors.MenuHeaderForegroundColor;
            this._colors.MenuHeaderForegroundColorDark = colors.MenuHeaderForegroundColorDark;

            this._colors.MenuBackgroundColor = colors.MenuBackgroundColor;
            this._colors.MenuBackgroundColorDark = colors.MenuBackgroundColorDark;

            this._colors.MenuSeparatorColor = colors.MenuSeparatorColor;
            this._colors.MenuSeparatorColorDark = colors.MenuSeparatorColorDark;

            this._colors.MenuTextColor = colors.MenuTextColor;
            this._colors.MenuTextColorDark = colors.MenuTextColorDark;

            this._colors.MenuIconColor = colors.MenuIconColor;
            this._colors.MenuIconColorDark = colors.MenuIconColorDark;

            // Bottom and top menu pairs; selected and unselected colors are copied separately.
            this._colors.BottomMenuBackgroundColor = colors.BottomMenuBackgroundColor;
            this._colors.BottomMenuBackgroundColorDark = colors.BottomMenuBackgroundColorDark;

            this._colors.BottomMenuSelected = colors.BottomMenuSelected;
            this._colors.BottomMenuSelectedDark = colors.BottomMenuSelectedDark;

            this._colors.BottomMenuUnselected = colors.BottomMenuUnselected;
            this._colors.BottomMenuUnselectedDark = colors.BottomMenuUnselectedDark;

            this._colors.TopMenuBackgroundColor = colors.TopMenuBackgroundColor;
            this._colors.TopMenuBackgroundColorDark = colors.TopMenuBackgroundColorDark;

            this._colors.TopMenuForegroundColor = colors.TopMenuForegroundColor;
            this._colors.TopMenuForegroundColorDark = colors.TopMenuForegroundColorDark;

            // Action pairs for likes, comments and shares, in done and not-done forms, each in
            // both modes.
            this._colors.ActionLikeLikedColor = colors.ActionLikeLikedColor;
            this._colors.ActionLikeLikedColorDark = colors.ActionLikeLikedColorDark;

            this._colors.ActionLikeNotLikedColor = colors.ActionLikeNotLikedColor;
            this._colors.ActionLikeNotLikedColorDark = colors.ActionLikeNotLikedColorDark;

            this._colors.ActionCommentCommentedColor = colors.ActionCommentCommentedColor;
            this._colors.ActionCommentCommentedColorDark = colors.ActionCommentCommentedColorDark;

            this._colors.ActionCommentNotCommentedColor = colors.ActionCommentNotCommentedColor;
            this._colors.ActionCommentNotCommentedColorDark = colors.ActionCommentNotCommentedColorDark;

            this._colors.ActionShareSharedColor = colors.ActionShareSharedColor;
            this._colors.ActionShareSharedColorDark = colors.ActionShareSharedColorDark;

            this._colors.ActionShareNotSharedColor = colors.ActionShareNotSharedColor;
            this._colors.ActionShareNotSharedColorDark = colors.ActionShareNotSharedColorDark;

            // Wall and post colors, including the social network icon tint.
            this._colors.WallBackgroundColor = colors.WallBackgroundColor;
            this._colors.WallBackgroundColorDark = colors.WallBackgroundColorDark;

            this._colors.PostHeaderBackgroundColor = colors.PostHeaderBackgroundColor;
            this._colors.PostHeaderBackgroundColorDark = colors.PostHeaderBackgroundColorDark;

            this._colors.PostHeaderForegroundColor = colors.PostHeaderForegroundColor;
            this._colors.PostHeaderForegroundColorDark = colors.PostHeaderForegroundColorDark;

            this._colors.PostDateColor = colors.PostDateColor;
            this._colors.PostDateColorDark = colors.PostDateColorDark;

            this._colors.PostBackgroundColor = colors.PostBackgroundColor;
            this._colors.PostBackgroundColorDark = colors.PostBackgroundColorDark;

            this._colors.PostSocialNetworkIconColor = colors.PostSocialNetworkIconColor;
            this._colors.PostSocialNetworkIconColorDark = colors.PostSocialNetworkIconColorDark;

            // Carousel indicator, card title, gradient and default card background pairs.
            this._colors.CarouselCurrent = colors.CarouselCurrent;
            this._colors.CarouselCurrentDark = colors.CarouselCurrentDark;

            this._colors.CardCarouselTitleColor = colors.CardCarouselTitleColor;
            this._colors.CardCarouselTitleColorDark = colors.CardCarouselTitleColorDark;

            this._colors.CarouselDefault = colors.CarouselDefault;
            this._colors.CarouselDefaultDark = colors.CarouselDefaultDark;

            this._colors.CardCarouselGradientColor = colors.CardCarouselGradientColor;
            this._colors.CardCarouselGradientColorDark = colors.CardCarouselGradientColorDark;

            this._colors.CardBackgroundDefaultColor = colors.CardBackgroundDefaultColor;
            this._colors.CardBackgroundDefaultColorDark = colors.CardBackgroundDefaultColorDark;

            // The five popup pairs are copied in the same order as their getters above.
            this._colors.PopupBackgroundColor = colors.PopupBackgroundColor;
            this._colors.PopupBackgroundColorDark = colors.PopupBackgroundColorDark;

            this._colors.PopupTitleColor = colors.PopupTitleColor;
            this._colors.PopupTitleColorDark = colors.PopupTitleColorDark;

            this._colors.PopupTextColor = colors.PopupTextColor;
            this._colors.PopupTextColorDark = colors.PopupTextColorDark;

            this._colors.PopupButtonColor = colors.PopupButtonColor;
            this._colors.PopupButtonColorDark = colors.PopupButtonColorDark;

            this._colors.PopupButtonTextColor = colors.PopupButtonTextColor;
            this._colors.PopupButtonTextColorDark = colors.PopupButtonTextColorDark;

            this._colors.ProgressBarColor = colors.ProgressBarColor;
            this._colors.ProgressBarColorDark = colors.ProgressBarColorDark;

            this._colors.HighLightColor = colors.HighLightColor;
            this._colors.HighLightColorDark = colors.HighLightColorDark;

            this._colors.GoUpIconColor = colors.GoUpIconColor;
            this._colors.GoUpIconColorDark = colors.GoUpIconColorDark;

            // The button pairs; ButtonsColor also reaches the CSS link color, so overriding it
            // recolors links in web content.
            this._colors.ButtonsColor = colors.ButtonsColor;
            this._colors.ButtonsColorDark = colors.ButtonsColorDark;

            this._colors.ButtonDisabledColor = colors.ButtonDisabledColor;
            this._colors.ButtonDisabledColorDark = colors.ButtonDisabledColorDark;

            this._colors.ButtonsDisabledTextColor = colors.ButtonsDisabledTextColor;
            this._colors.ButtonsDisabledTextColorDark = colors.ButtonsDisabledTextColorDark;

            this._colors.ButtonsTextColor = colors.ButtonsTextColor;
            this._colors.ButtonsTextColorDark = colors.ButtonsTextColorDark;

            // Floating button, unread notification and edit field pairs.
            this._colors.FabStateSelectorEnabledBgColor = colors.FabStateSelectorEnabledBgColor;
            this._colors.FabStateSelectorEnabledBgColorDark = colors.FabStateSelectorEnabledBgColorDark;

            this._colors.FabStateSelectorDisabledBgColor = colors.FabStateSelectorDisabledBgColor;
            this._colors.FabStateSelectorDisabledBgColorDark = colors.FabStateSelectorDisabledBgColorDark;

            this._colors.NotificationUnreadBgColor = colors.NotificationUnreadBgColor;
            this._colors.NotificationUnreadBgColorDark = colors.NotificationUnreadBgColorDark;

            this._colors.NotificationUnreadTextColor = colors.NotificationUnreadTextColor;
            this._colors.NotificationUnreadTextColorDark = colors.NotificationUnreadTextColorDark;

            this._colors.EditBackgroundColor = colors.EditBackgroundColor;
            this._colors.EditBackgroundColorDark = colors.EditBackgroundColorDark;

            this._colors.EditForegroundColor = colors.EditForegroundColor;
            this._colors.EditForegroundColorDark = colors.EditForegroundColorDark;

            this._colors.EditPlaceholderColor = colors.EditPlaceholderColor;
            this._colors.EditPlaceholderColorDark = colors.EditPlaceholderColorDark;

            this._colors.UgcChooserBackgroundColor = colors.UgcChooserBackgroundColor;
            this._colors.UgcChooserBackgroundColorDark = colors.UgcChooserBackgroundColorDark;

            // Podium pairs, followed by the challenge list and state colors.
            this._colors.PodiumBackgroundColor = colors.PodiumBackgroundColor;
            this._colors.PodiumBackgroundColorDark = colors.PodiumBackgroundColorDark;

            this._colors.PodiumForegroundColor = colors.PodiumForegroundColor;
            this._colors.PodiumForegroundColorDark = colors.PodiumForegroundColorDark;

            this._colors.PodiumCurrentBackgroundColor = colors.PodiumCurrentBackgroundColor;
            this._colors.PodiumCurrentBackgroundColorDark = colors.PodiumCurrentBackgroundColorDark;

            this._colors.PodiumCurrentForegroundColor = colors.PodiumCurrentForegroundColor;
            this._colors.PodiumCurrentForegroundColorDark = colors.PodiumCurrentForegroundColorDark;

            this._colors.CurrentChallengeHeaderBackground = colors.CurrentChallengeHeaderBackground;
            this._colors.CurrentChallengeHeaderBackgroundDark = colors.CurrentChallengeHeaderBackgroundDark;

            this._colors.CurrentChallengeBackground = colors.CurrentChallengeBackground;
            this._colors.CurrentChallengeBackgroundDark = colors.CurrentChallengeBackgroundDark;

            this._colors.IncomingChallengesHeaderBackground = colors.IncomingChallengesHeaderBackground;
            this._colors.IncomingChallengesHeaderBackgroundDark = colors.IncomingChallengesHeaderBackgroundDark;

            this._colors.IncomingChallengesBackground = colors.IncomingChallengesBackground;
            this._colors.IncomingChallengesBackgroundDark = colors.IncomingChallengesBackgroundDark;

            this._colors.EndedChallengesHeaderBackground = colors.EndedChallengesHeaderBackground;
            this._colors.EndedChallengesHeaderBackgroundDark = colors.EndedChallengesHeaderBackgroundDark;

            this._colors.EndedChallengesBackground = colors.EndedChallengesBackground;
            this._colors.EndedChallengesBackgroundDark = colors.EndedChallengesBackgroundDark;

            this._colors.ChallengeDescriptionBackground = colors.ChallengeDescriptionBackground;
            this._colors.ChallengeDescriptionBackgroundDark = colors.ChallengeDescriptionBackgroundDark;

            this._colors.ChallengeOrange = colors.ChallengeOrange;
            this._colors.ChallengeOrangeDark = colors.ChallengeOrangeDark;

            this._colors.ChallengeCountdown = colors.ChallengeCountdown;
            this._colors.ChallengeCountdownDark = colors.ChallengeCountdownDark;

            this._colors.ChallengeInprogress = colors.ChallengeInprogress;
            this._colors.ChallengeInprogressDark = colors.ChallengeInprogressDark;

            this._colors.ChallengeCreated = colors.ChallengeCreated;
            this._colors.ChallengeCreatedDark = colors.ChallengeCreatedDark;

            this._colors.ChallengeDefault = colors.ChallengeDefault;
            this._colors.ChallengeDefaultDark = colors.ChallengeDefaultDark;

            this._colors.ChallengeRegisterbuttonbg = colors.ChallengeRegisterbuttonbg;
            this._colors.ChallengeRegisterbuttonbgDark = colors.ChallengeRegisterbuttonbgDark;

            this._colors.ChallengeRegisterbuttontext = colors.ChallengeRegisterbuttontext;
            this._colors.ChallengeRegisterbuttontextDark = colors.ChallengeRegisterbuttontextDark;

            // UGC popup button and badge colors.
            this._colors.UgcPopupBtnBackgroundColor = colors.UgcPopupBtnBackgroundColor;
            this._colors.UgcPopupBtnBackgroundColorDark = colors.UgcPopupBtnBackgroundColorDark;

            this._colors.UgcPopupBtnIconColor = colors.UgcPopupBtnIconColor;
            this._colors.UgcPopupBtnIconColorDark = colors.UgcPopupBtnIconColorDark;

            this._colors.BadgesTitleColor = colors.BadgesTitleColor;
            this._colors.BadgesTitleColorDark = colors.BadgesTitleColorDark;

            this._colors.NoBadgesTitleColor = colors.NoBadgesTitleColor;
            this._colors.NoBadgesTitleColorDark = colors.NoBadgesTitleColorDark;

            this._colors.BadgesLineColor = colors.BadgesLineColor;
            this._colors.BadgesLineColorDark = colors.BadgesLineColorDark;

            // Activity screen colors and the poll/quiz header pair.
            this._colors.MyActivityGraphTitleColor = colors.MyActivityGraphTitleColor;
            this._colors.MyActivityGraphTitleColorDark = colors.MyActivityGraphTitleColorDark;

            this._colors.MyActivityPeriodBtnColor = colors.MyActivityPeriodBtnColor;
            this._colors.MyActivityPeriodBtnColorDark = colors.MyActivityPeriodBtnColorDark;

            this._colors.MyActivityCarouselDefaultColor = colors.MyActivityCarouselDefaultColor;
            this._colors.MyActivityCarouselDefaultColorDark = colors.MyActivityCarouselDefaultColorDark;

            this._colors.MyActivityCarouselCurrentColor = colors.MyActivityCarouselCurrentColor;
            this._colors.MyActivityCarouselCurrentColorDark = colors.MyActivityCarouselCurrentColorDark;

            this._colors.PollQuizzDefaultHeaderColor = colors.PollQuizzDefaultHeaderColor;
            this._colors.PollQuizzDefaultHeaderColorDark = colors.PollQuizzDefaultHeaderColorDark;

            this._colors.PollQuizzDefaultHeaderTextColor = colors.PollQuizzDefaultHeaderTextColor;
            this._colors.PollQuizzDefaultHeaderTextColorDark = colors.PollQuizzDefaultHeaderTextColorDark;

            // Chat pairs are listed without blank lines between members of a group, but each one
            // is still copied plain first, then Dark.
            this._colors.ChatOutcomingMessageBackgroundColor = colors.ChatOutcomingMessageBackgroundColor;
            this._colors.ChatOutcomingMessageBackgroundColorDark = colors.ChatOutcomingMessageBackgroundColorDark;
            this._colors.ChatOutcomingMessageForegroundColor = colors.ChatOutcomingMessageForegroundColor;
            this._colors.ChatOutcomingMessageForegroundColorDark = colors.ChatOutcomingMessageForegroundColorDark;
            this._colors.ChatOutcomingDateForegroundColor = colors.ChatOutcomingDateForegroundColor;
            this._colors.ChatOutcomingDateForegroundColorDark = colors.ChatOutcomingDateForegroundColorDark;
            this._colors.ChatOutcomingLinkForegroundColor = colors.ChatOutcomingLinkForegroundColor;
            this._colors.ChatOutcomingLinkForegroundColorDark = colors.ChatOutcomingLinkForegroundColorDark;

            // Incoming message pairs, including the user-name color.
            this._colors.ChatIncomingUserNameForegroundColor = colors.ChatIncomingUserNameForegroundColor;
            this._colors.ChatIncomingUserNameForegroundColorDark = colors.ChatIncomingUserNameForegroundColorDark;
            this._colors.ChatIncomingMessageBackgroundColor = colors.ChatIncomingMessageBackgroundColor;
            this._colors.ChatIncomingMessageBackgroundColorDark = colors.ChatIncomingMessageBackgroundColorDark;
            this._colors.ChatIncomingMessageForegroundColor = colors.ChatIncomingMessageForegroundColor;
            this._colors.ChatIncomingMessageForegroundColorDark = colors.ChatIncomingMessageForegroundColorDark;
            this._colors.ChatIncomingDateForegroundColor = colors.ChatIncomingDateForegroundColor;
            this._colors.ChatIncomingDateForegroundColorDark = colors.ChatIncomingDateForegroundColorDark;

            // Reply and reaction pairs, in the same order as their getters.
            this._colors.ChatReplyBackgroundColor = colors.ChatReplyBackgroundColor;
            this._colors.ChatReplyBackgroundColorDark = colors.ChatReplyBackgroundColorDark;
            this._colors.ChatReplyForegroundColor = colors.ChatReplyForegroundColor;
            this._colors.ChatReplyForegroundColorDark = colors.ChatReplyForegroundColorDark;
            this._colors.ChatReplyHeaderForegroundColor = colors.ChatReplyHeaderForegroundColor;
            this._colors.ChatReplyHeaderForegroundColorDark = colors.ChatReplyHeaderForegroundColorDark;

            this._colors.ChatReactionsBackground = colors.ChatReactionsBackground;
            this._colors.ChatReactionsBackgroundDark = colors.ChatReactionsBackgroundDark;
            this._colors.ChatReactionsMsgBackground = colors.ChatReactionsMsgBackground;
            this._colors.ChatReactionsMsgBackgroundDark = colors.ChatReactionsMsgBackgroundDark;
            this._colors.ChatReactionsMsgStroke = colors.ChatReactionsMsgStroke;
            this._colors.ChatReactionsMsgStrokeDark = colors.ChatReactionsMsgStrokeDark;
            this._colors.ChatReactionsMsgForegroundColor = colors.ChatReactionsMsgForegroundColor;
            this._colors.ChatReactionsMsgForegroundColorDark = colors.ChatReactionsMsgForegroundColorDark;

            // Input element pairs and the system message color close the copy; the light and dark
            // fields of each come from the same source object.
            this._colors.ChatInputElementBackgroundColor = colors.ChatInputElementBackgroundColor;
            this._colors.ChatInputElementBackgroundColorDark = colors.ChatInputElementBackgroundColorDark;

            this._colors.ChatInputElementForegroundColor = colors.ChatInputElementForegroundColor;
            this._colors.ChatInputElementForegroundColorDark = colors.ChatInputElementForegroundColorDark;

            this._colors.ChatSystemMessageForegroundColor = colors.ChatSystemMessageForegroundColor;
            this._colors.ChatSystemMessageForegroundColorDark = colors.ChatSystemMessageForegroundColorDark;
        }
    }
}
