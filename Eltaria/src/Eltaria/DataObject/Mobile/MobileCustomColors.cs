/*
 * Holds the mobile app's colour palette as hex strings: one settable property per screen element,
 * each followed by a twin with a Dark suffix for dark mode, and each given a default by its
 * initializer. With Newtonsoft.Json the public properties serialize under their own names. On
 * deserialization the initializers run first, and only the keys present in the JSON overwrite
 * them, so a partial document still yields a complete palette. A few public constants repeat some
 * defaults so they can be read without an instance. Nothing here parses, validates or converts the
 * strings; the class only carries values for other code to apply.
 */
using Newtonsoft.Json;

namespace Eltaria.DataObject.Mobile
{
    /// <summary>
    /// A plain property bag with no constructor logic. Every setter accepts any string, so an empty
    /// string or a JSON null replaces the default as-is, and nothing checks that a value is a
    /// well-formed hex colour.
    /// </summary>
    public class MobileCustomColors
    {
        /// <summary>
        /// Defaults mix lower- and upper-case hex digits: compare "#ffffff" here with "#FFFFFF" at
        /// ViewsBackgroundColor. Code that compares colours as strings must ignore case, or equal
        /// colours will look different.
        /// </summary>
        public string StatusBarColor { get; set; } = "#ffffff";

        public string StatusBarColorDark { get; set; } = "#ffffff";

        /// <summary>
        /// The initializer repeats the literal held in DefaultPrimaryBackgroundColor instead of
        /// referring to it. Editing one does not change the other, so both must be updated together
        /// to stay equal.
        /// </summary>
        public string PrimaryBackgroundColor { get; set; } = "#19b5fe";

        public string PrimaryBackgroundColorDark { get; set; } = "#19b5fe";

        /// <summary>
        /// These are C# const fields, so their values are compiled into any code that references
        /// them. Another assembly picks up a changed value only after it is recompiled.
        /// </summary>
        [JsonIgnore]
        public const string DefaultPrimaryBackgroundColor = "#19b5fe";

        [JsonIgnore]
        public const string DefaultPrimaryBackgroundColorDark = "#19b5fe";

        /// <summary>
        /// The last six digits repeat the PrimaryBackgroundColor default, with cc placed in front.
        /// 0xCC is 204, and 204 of 255 is 0.8, which matches the 80 in the name. Nothing links it
        /// to the primary colour, so overriding PrimaryBackgroundColor leaves this default
        /// unchanged.
        /// </summary>
        public string PrimaryBackgroundColor80Alpha { get; set; } = "#cc19b5fe";

        /// <summary>
        /// Same digits as the light value but with upper-case letters ("#cc19B5FE"). As colours
        /// they are equal; as ordinal strings they are not.
        /// </summary>
        public string PrimaryBackgroundColor80AlphaDark { get; set; } = "#cc19B5FE";

        public string ViewsBackgroundColor { get; set; } = "#FFFFFF";

        public string ViewsBackgroundColorDark { get; set; } = "#353c44";

        /// <summary>
        /// Mirrors the initializers of ViewsBackgroundColor and ViewsBackgroundColorDark. Unlike
        /// the primary-background constants, the light and dark values here differ.
        /// </summary>
        [JsonIgnore]
        public const string DefaultViewsBackgroundColor = "#FFFFFF";

        [JsonIgnore]
        public const string DefaultViewsBackgroundColorDark = "#353c44";

        public string PrimaryForegroundColor { get; set; } = "#ffffff";

        public string PrimaryForegroundColorDark { get; set; } = "#ffffff";

        /// <summary>
        /// Both primary-foreground constants hold "#ffffff", the same value as the two property
        /// initializers above them.
        /// </summary>
        [JsonIgnore]
        public const string DefaultPrimaryForegroundColor = "#ffffff";

        [JsonIgnore]
        public const string DefaultPrimaryForegroundColorDark = "#ffffff";

        public string ViewsForegroundColor { get; set; } = "#262626";

        public string ViewsForegroundColorDark { get; set; } = "#FFFFFF";

        /// <summary>
        /// Light is part of the base name here and does not mean the light theme. The dark-mode
        /// twin of this property is ViewsForegroundColorLightDark, and ViewBackgroundColorLight
        /// follows the same pattern.
        /// </summary>
        public string ViewsForegroundColorLight { get; set; } = "#909090";

        public string ViewsForegroundColorLightDark { get; set; } = "#f2f2f2";

        public string ViewsForegroundAlternateColor { get; set; } = "#505050";

        public string ViewsForegroundAlternateColorDark { get; set; } = "#dddcdc";

        public string ViewBackgroundColorLight { get; set; } = "#EFEFF4";

        public string ViewBackgroundColorLightDark { get; set; } = "#252a2e";

        public string SectionHeaderBackgroundColor { get; set; } = "#bdc1c9";

        public string SectionHeaderBackgroundColorDark { get; set; } = "#252a2e";

        public string SectionHeaderForegroundColor { get; set; } = "#262626";

        public string SectionHeaderForegroundColorDark { get; set; } = "#ffffff";

        public string SelectedListItemBackgroundColor { get; set; } = "#bdc1c9";

        public string SelectedListItemBackgroundColorDark { get; set; } = "#252a2e";

        public string SelectedListItemForegroundColor { get; set; } = "#262626";

        public string SelectedListItemForegroundColorDark { get; set; } = "#ffffff";

        public string ListSeparatorColor { get; set; } = "#BDC1C9";

        public string ListSeparatorColorDark { get; set; } = "#494b4e";

        /// <summary>
        /// Both splash pairs have identical light and dark defaults, so the splash screen looks the
        /// same in either mode unless JSON overrides the Dark value.
        /// </summary>
        public string SplashBackgroundColor { get; set; } = "#EAEAEC";

        public string SplashBackgroundColorDark { get; set; } = "#EAEAEC";

        public string SplashLoaderColor { get; set; } = "#19B5FE";

        public string SplashLoaderColorDark { get; set; } = "#19B5FE";

        public string LoginRegisterFormBackgroundColor { get; set; } = "#19B5FE";

        public string LoginRegisterFormBackgroundColorDark { get; set; } = "#19B5FE";

        public string LoginRegisterFormItemsColor { get; set; } = "#EAEAEC";

        public string LoginRegisterFormItemsColorDark { get; set; } = "#EAEAEC";

        /// <summary>
        /// In light mode the menu header uses the primary value. In dark mode it uses "#252a2e",
        /// the same dark background shared by several other Dark defaults such as
        /// ViewBackgroundColorLightDark and SectionHeaderBackgroundColorDark.
        /// </summary>
        public string MenuHeaderBackgroundColor { get; set; } = "#19B5FE";

        public string MenuHeaderBackgroundColorDark { get; set; } = "#252a2e";

        public string MenuHeaderForegroundColor { get; set; } = "#FFFFFF";

        public string MenuHeaderForegroundColorDark { get; set; } = "#FFFFFF";

        public string MenuBackgroundColor { get; set; } = "#FFFFFF";

        public string MenuBackgroundColorDark { get; set; } = "#3b4249";

        /// <summary>
        /// Separator defaults match ListSeparatorColorDark ("#494b4e") in dark mode but differ in
        /// light mode ("#eaeaec" here against "#BDC1C9" for lists).
        /// </summary>
        public string MenuSeparatorColor { get; set; } = "#eaeaec";

        public string MenuSeparatorColorDark { get; set; } = "#494b4e";

        public string MenuTextColor { get; set; } = "#000000";

        public string MenuTextColorDark { get; set; } = "#FFFFFF";

        public string MenuIconColor { get; set; } = "#19B5FE";

        public string MenuIconColorDark { get; set; } = "#C5C5CD";

        public string BottomMenuBackgroundColor { get; set; } = "#FFFFFF";

        public string BottomMenuBackgroundColorDark { get; set; } = "#252a2e";

        public string BottomMenuSelected { get; set; } = "#19B5FE";

        public string BottomMenuSelectedDark { get; set; } = "#19B5FE";

        public string BottomMenuUnselected { get; set; } = "#BDC1C9";

        public string BottomMenuUnselectedDark { get; set; } = "#C5C5CD";

        public string TopMenuBackgroundColor { get; set; } = "#19B5FE";

        public string TopMenuBackgroundColorDark { get; set; } = "#252a2e";

        public string TopMenuForegroundColor { get; set; } = "#FFFFFF";

        /// <summary>
        /// The dark foreground takes the primary value instead of the light pair's "#FFFFFF". It is
        /// drawn against the "#252a2e" background that TopMenuBackgroundColorDark gives by default.
        /// </summary>
        public string TopMenuForegroundColorDark { get; set; } = "#19B5FE";

        /// <summary>
        /// Each action has an active colour and a Not colour. All three Not pairs default to
        /// "#6C7A89" in light mode and "#C5C5CD" in dark mode. Among the active colours, only
        /// sharing uses a value other than the primary one.
        /// </summary>
        public string ActionLikeLikedColor { get; set; } = "#19B5FE";

        public string ActionLikeLikedColorDark { get; set; } = "#19B5FE";

        public string ActionLikeNotLikedColor { get; set; } = "#6C7A89";

        public string ActionLikeNotLikedColorDark { get; set; } = "#C5C5CD";

        public string ActionCommentCommentedColor { get; set; } = "#19B5FE";

        public string ActionCommentCommentedColorDark { get; set; } = "#19B5FE";

        public string ActionCommentNotCommentedColor { get; set; } = "#6C7A89";

        public string ActionCommentNotCommentedColorDark { get; set; } = "#C5C5CD";

        public string ActionShareSharedColor { get; set; } = "#F25022";

        public string ActionShareSharedColorDark { get; set; } = "#F25022";

        public string ActionShareNotSharedColor { get; set; } = "#6C7A89";

        public string ActionShareNotSharedColorDark { get; set; } = "#C5C5CD";

        public string WallBackgroundColor { get; set; } = "#EAEAEC";

        public string WallBackgroundColorDark { get; set; } = "#252a2e";

        public string PostHeaderBackgroundColor { get; set; } = "#FFFFFF";

        public string PostHeaderBackgroundColorDark { get; set; } = "#353c44";

        public string PostHeaderForegroundColor { get; set; } = "#000000";

        public string PostHeaderForegroundColorDark { get; set; } = "#FFFFFF";

        public string PostBackgroundColor { get; set; } = "#ffffff";

        public string PostBackgroundColorDark { get; set; } = "#353c44";

        public string PostDateColor { get; set; } = "#6C7A89";

        public string PostDateColorDark { get; set; } = "#C5C5CD";

        /// <summary>
        /// This pair runs the other way from the Not action colours. Light mode gets "#C5C5CD" and
        /// dark mode gets "#6c7a89", so the icon appears darker in dark mode.
        /// </summary>
        public string PostSocialNetworkIconColor { get; set; } = "#C5C5CD";

        public string PostSocialNetworkIconColorDark { get; set; } = "#6c7a89";

        public string CarouselCurrent { get; set; } = "#19B5FE";

        public string CarouselCurrentDark { get; set; } = "#19B5FE";

        public string CardCarouselTitleColor { get; set; } = "#000000";

        public string CardCarouselTitleColorDark { get; set; } = "#ffffff";

        public string CarouselDefault { get; set; } = "#BDC1C9";

        public string CarouselDefaultDark { get; set; } = "#BDC1C9";

        /// <summary>
        /// The gradient and default card background use identical values in both modes, so cards
        /// look the same whatever the theme.
        /// </summary>
        public string CardCarouselGradientColor { get; set; } = "#000000";

        public string CardCarouselGradientColorDark { get; set; } = "#000000";

        public string CardBackgroundDefaultColor { get; set; } = "#222222";

        public string CardBackgroundDefaultColorDark { get; set; } = "#222222";

        public string PopupBackgroundColor { get; set; } = "#FFFFFF";

        public string PopupBackgroundColorDark { get; set; } = "#353c44";

        public string PopupTitleColor { get; set; } = "#262626";

        public string PopupTitleColorDark { get; set; } = "#FFFFFF";

        public string PopupTextColor { get; set; } = "#262626";

        public string PopupTextColorDark { get; set; } = "#FFFFFF";

        public string PopupButtonColor { get; set; } = "#19B5FE";

        public string PopupButtonColorDark { get; set; } = "#19B5FE";

        public string PopupButtonTextColor { get; set; } = "#FFFFFF";

        public string PopupButtonTextColorDark { get; set; } = "#FFFFFF";

        public string ProgressBarColor { get; set; } = "#19B5FE";

        public string ProgressBarColorDark { get; set; } = "#19B5FE";

        public string HighLightColor { get; set; } = "#a1a1a1";

        public string HighLightColorDark { get; set; } = "#b5b5b5";

        public string GoUpIconColor { get; set; } = "#19B5FE";

        public string GoUpIconColorDark { get; set; } = "#19B5FE";

        public string ButtonsColor { get; set; } = "#19b5fe";

        public string ButtonsColorDark { get; set; } = "#19b5fe";

        public string ButtonDisabledColor { get; set; } = "#efefef";

        /// <summary>
        /// Dark mode uses a darker disabled fill ("#B2B2B2" against "#efefef").
        /// ButtonsDisabledTextColorDark switches to "#ffffff" to match it, while light mode keeps
        /// "#505050".
        /// </summary>
        public string ButtonDisabledColorDark { get; set; } = "#B2B2B2";

        public string ButtonsTextColor { get; set; } = "#ffffff";

        public string ButtonsTextColorDark { get; set; } = "#ffffff";

        public string ButtonsDisabledTextColor { get; set; } = "#505050";

        public string ButtonsDisabledTextColorDark { get; set; } = "#ffffff";

        public string FabStateSelectorEnabledBgColor { get; set; } = "#19B5FE";

        public string FabStateSelectorEnabledBgColorDark { get; set; } = "#19b5fe";

        public string FabStateSelectorDisabledBgColor { get; set; } = "#A1A1A1";

        public string FabStateSelectorDisabledBgColorDark { get; set; } = "#A1A1A1";

        public string EditBackgroundColor { get; set; } = "#f2f2f2";

        public string EditBackgroundColorDark { get; set; } = "#494b4e";

        public string EditForegroundColor { get; set; } = "#262626";

        public string EditForegroundColorDark { get; set; } = "#ffffff";

        public string EditPlaceholderColor { get; set; } = "#c2bebe";

        public string EditPlaceholderColorDark { get; set; } = "#9b9b9b";

        public string UgcChooserBackgroundColor { get; set; } = "#EFEFF4";

        public string UgcChooserBackgroundColorDark { get; set; } = "#252a2e";

        public string NotificationUnreadBgColor { get; set; } = "#dbecfa";

        public string NotificationUnreadBgColorDark { get; set; } = "#22272c";

        public string NotificationUnreadTextColor { get; set; } = "#262626";

        public string NotificationUnreadTextColorDark { get; set; } = "#ffffff";

        /// <summary>
        /// Property names double as JSON keys. Renaming any member, including these chat ones,
        /// means stored JSON under the old key is no longer read, and the initializer's default is
        /// used instead.
        /// </summary>
        public string ChatOutcomingMessageBackgroundColor { get; set; } = "#19B5FE";

        public string ChatOutcomingMessageBackgroundColorDark { get; set; } = "#19B5FE";

        public string ChatOutcomingMessageForegroundColor { get; set; } = "#ffffff";

        public string ChatOutcomingMessageForegroundColorDark { get; set; } = "#ffffff";

        public string ChatOutcomingDateForegroundColor { get; set; } = "#EFEFF4";

        public string ChatOutcomingDateForegroundColorDark { get; set; } = "#EFEFF4";

        public string ChatOutcomingLinkForegroundColor { get; set; } = "#daf1fc";

        public string ChatOutcomingLinkForegroundColorDark { get; set; } = "#daf1fc";

        public string ChatIncomingUserNameForegroundColor { get; set; } = "#6c7a89";

        public string ChatIncomingUserNameForegroundColorDark { get; set; } = "#C5C5CD";

        public string ChatIncomingMessageBackgroundColor { get; set; } = "#F0F0F0";

        public string ChatIncomingMessageBackgroundColorDark { get; set; } = "#252a2e";

        public string ChatIncomingMessageForegroundColor { get; set; } = "#262626";

        public string ChatIncomingMessageForegroundColorDark { get; set; } = "#ffffff";

        public string ChatIncomingDateForegroundColor { get; set; } = "#9B9B9B";

        public string ChatIncomingDateForegroundColorDark { get; set; } = "#9B9B9B";

        public string ChatReplyBackgroundColor { get; set; } = "#d3d3d3";

        public string ChatReplyBackgroundColorDark { get; set; } = "#494b4e";

        /// <summary>
        /// The reply header foreground and the reply background swap values between modes. Light
        /// header "#494b4e" equals the dark background, and dark header "#d3d3d3" equals the light
        /// background.
        /// </summary>
        public string ChatReplyHeaderForegroundColor { get; set; } = "#494b4e";

        public string ChatReplyHeaderForegroundColorDark { get; set; } = "#d3d3d3";

        public string ChatReplyForegroundColor { get; set; } = "#262626";

        public string ChatReplyForegroundColorDark { get; set; } = "#ffffff";

        public string ChatReactionsBackground { get; set; } = "#eaeaec";

        public string ChatReactionsBackgroundDark { get; set; } = "#252a2e";

        public string ChatReactionsMsgBackground { get; set; } = "#F0F0F0";

        public string ChatReactionsMsgBackgroundDark { get; set; } = "#252a2e";

        public string ChatReactionsMsgStroke { get; set; } = "#FFFFFF";

        public string ChatReactionsMsgStrokeDark { get; set; } = "#353c44";

        public string ChatReactionsMsgForegroundColor { get; set; } = "#d3d3d3";

        public string ChatReactionsMsgForegroundColorDark { get; set; } = "#d3d3d3";

        public string ChatInputElementBackgroundColor { get; set; } = "#efefef";

        public string ChatInputElementBackgroundColorDark { get; set; } = "#252a2e";

        /// <summary>
        /// The input element's foreground and background also trade values between modes ("#252a2e"
        /// and "#efefef"), so each mode's text colour is the other mode's fill.
        /// </summary>
        public string ChatInputElementForegroundColor { get; set; } = "#252a2e";

        public string ChatInputElementForegroundColorDark { get; set; } = "#efefef";

        public string ChatSystemMessageForegroundColor { get; set; } = "#505050";

        public string ChatSystemMessageForegroundColorDark { get; set; } = "#dddcdc";

        /// <summary>
        /// Podium defaults are identical in light and dark mode. Only the current entry differs,
        /// and it does so by colour ("#03C9A9" against the primary value), not by theme.
        /// </summary>
        public string PodiumBackgroundColor { get; set; } = "#19B5FE";

        public string PodiumBackgroundColorDark { get; set; } = "#19B5FE";

        public string PodiumForegroundColor { get; set; } = "#FFFFFF";

        public string PodiumForegroundColorDark { get; set; } = "#FFFFFF";

        public string PodiumCurrentBackgroundColor { get; set; } = "#03C9A9";

        public string PodiumCurrentBackgroundColorDark { get; set; } = "#03C9A9";

        public string PodiumCurrentForegroundColor { get; set; } = "#FFFFFF";

        public string PodiumCurrentForegroundColorDark { get; set; } = "#FFFFFF";

        /// <summary>
        /// Every challenge pair from here to the register-button text has the same default in both
        /// modes. The light backgrounds such as "#E3F5FF" and "#F7F7F7" therefore also appear in
        /// dark mode unless the Dark keys are supplied.
        /// </summary>
        public string CurrentChallengeHeaderBackground { get; set; } = "#19B5FE";

        public string CurrentChallengeHeaderBackgroundDark { get; set; } = "#19B5FE";

        public string CurrentChallengeBackground { get; set; } = "#E3F5FF";

        public string CurrentChallengeBackgroundDark { get; set; } = "#E3F5FF";

        public string IncomingChallengesHeaderBackground { get; set; } = "#03C9A8";

        public string IncomingChallengesHeaderBackgroundDark { get; set; } = "#03C9A8";

        public string IncomingChallengesBackground { get; set; } = "#E2FCF9";

        public string IncomingChallengesBackgroundDark { get; set; } = "#E2FCF9";

        public string EndedChallengesHeaderBackground { get; set; } = "#F2F2F2";

        public string EndedChallengesHeaderBackgroundDark { get; set; } = "#F2F2F2";

        public string EndedChallengesBackground { get; set; } = "#F7F7F7";

        public string EndedChallengesBackgroundDark { get; set; } = "#F7F7F7";

        public string ChallengeDescriptionBackground { get; set; } = "#F3F3F3";

        public string ChallengeDescriptionBackgroundDark { get; set; } = "#F3F3F3";

        public string ChallengeOrange { get; set; } = "#EF4836";

        public string ChallengeOrangeDark { get; set; } = "#EF4836";

        public string ChallengeCountdown { get; set; } = "#19B5FE";

        public string ChallengeCountdownDark { get; set; } = "#19B5FE";

        public string ChallengeInprogress { get; set; } = "#19B5FE";

        public string ChallengeInprogressDark { get; set; } = "#19B5FE";

        public string ChallengeCreated { get; set; } = "#19B5FE";

        public string ChallengeCreatedDark { get; set; } = "#19B5FE";

        public string ChallengeDefault { get; set; } = "#323232";

        public string ChallengeDefaultDark { get; set; } = "#323232";

        public string ChallengeRegisterbuttonbg { get; set; } = "#FCBF00";

        public string ChallengeRegisterbuttonbgDark { get; set; } = "#FCBF00";

        public string ChallengeRegisterbuttontext { get; set; } = "#FFFFFF";

        public string ChallengeRegisterbuttontextDark { get; set; } = "#FFFFFF";

        /// <summary>
        /// Both modes use the primary value as the button fill and "#FFFFFF" for the icon, so the
        /// button looks the same in either theme.
        /// </summary>
        public string UgcPopupBtnBackgroundColor { get; set; } = "#19B5FE";

        public string UgcPopupBtnBackgroundColorDark { get; set; } = "#19B5FE";

        public string UgcPopupBtnIconColor { get; set; } = "#FFFFFF";

        public string UgcPopupBtnIconColorDark { get; set; } = "#FFFFFF";

        /// <summary>
        /// The badges title and the no-badges title share the primary value in both modes. The line
        /// colour reuses "#EF4836", the value given to ChallengeOrange.
        /// </summary>
        public string BadgesTitleColor { get; set; } = "#19B5FE";

        public string BadgesTitleColorDark { get; set; } = "#19B5FE";

        public string NoBadgesTitleColor { get; set; } = "#19B5FE";

        public string NoBadgesTitleColorDark { get; set; } = "#19B5FE";

        public string BadgesLineColor { get; set; } = "#EF4836";

        public string BadgesLineColorDark { get; set; } = "#EF4836";

        /// <summary>
        /// In dark mode the activity title, period button and current carousel marker change from
        /// the primary value to "#FFFFFF". MyActivityCarouselDefaultColor stays "#000000" in both
        /// modes.
        /// </summary>
        public string MyActivityGraphTitleColor { get; set; } = "#19B5FE";

        public string MyActivityGraphTitleColorDark { get; set; } = "#FFFFFF";

        public string MyActivityPeriodBtnColor { get; set; } = "#19B5FE";

        public string MyActivityPeriodBtnColorDark { get; set; } = "#FFFFFF";

        public string MyActivityCarouselDefaultColor { get; set; } = "#000000";

        public string MyActivityCarouselDefaultColorDark { get; set; } = "#000000";

        public string MyActivityCarouselCurrentColor { get; set; } = "#19B5FE";

        public string MyActivityCarouselCurrentColorDark { get; set; } = "#FFFFFF";

        /// <summary>
        /// The poll and quiz header colours are the same in both modes, "#383F47" with "#FFFFFF"
        /// text, and nothing else in the palette shares the header value.
        /// </summary>
        public string PollQuizzDefaultHeaderColor { get; set; } = "#383F47";

        public string PollQuizzDefaultHeaderColorDark { get; set; } = "#383F47";

        public string PollQuizzDefaultHeaderTextColor { get; set; } = "#FFFFFF";

        public string PollQuizzDefaultHeaderTextColorDark { get; set; } = "#FFFFFF";

    }
}
