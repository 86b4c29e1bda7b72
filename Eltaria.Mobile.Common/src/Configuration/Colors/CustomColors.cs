/*
 * Holds a colour palette as hex strings, with each property paired with a twin whose name adds
 * Dark, giving one value for each of two variants. The class has no logic. A new instance starts
 * from these initialisers, and any code that assigns properties replaces only the ones it sets,
 * leaving the rest at their defaults. Nothing here parses or checks the strings, so a malformed
 * value stays as it is until some consumer reads it.
 */
namespace Eltaria.Mobile.Common.Configuration.Colors
{
    /// <summary>
    /// Every property is a public read-write auto-property with no validation, so null, empty or
    /// non-hex strings are accepted, and an instance shared between callers shows every caller's
    /// writes.
    /// </summary>
    public class CustomColors
    {
        /// <summary>
        /// Here the pair inverts, with #000000 for the plain entry and #ffffff for the Dark twin.
        /// The Dark suffix marks which variant uses a value, not that the value itself is the
        /// darker one.
        /// </summary>
        public string StatusBarColor { get; set; } = "#000000";
        public string StatusBarColorDark { get; set; } = "#ffffff";

        public string PrimaryBackgroundColor { get; set; } = "#F2F2F2";
        public string PrimaryBackgroundColorDark { get; set; } = "#F72717";
        /// <summary>
        /// Eight hex digits instead of six: the extra leading pair cc is 204 of 255, about 80
        /// percent, matching 80Alpha in the name, and the last six repeat PrimaryBackgroundColor.
        /// Whatever turns these strings into colours has to accept this longer alpha-first form.
        /// These are independent defaults, so changing PrimaryBackgroundColor does not move this
        /// value.
        /// </summary>
        public string PrimaryBackgroundColor80Alpha { get; set; } = "#ccF2F2F2";
        public string PrimaryBackgroundColor80AlphaDark { get; set; } = "#cc19B5FE";

        /// <summary>
        /// Hex digits appear in both letter cases across these defaults (#FFFFFF here, #ffffff for
        /// StatusBarColorDark), so comparing two of these values as plain strings can report one
        /// colour as two.
        /// </summary>
        public string ViewsBackgroundColor { get; set; } = "#FFFFFF";
        public string ViewsBackgroundColorDark { get; set; } = "#353c44";
        public string ViewsForegroundAlternateColor { get; set; } = "#505050";
        public string ViewsForegroundAlternateColorDark { get; set; } = "#dddcdc";
        /// <summary>
        /// Light is part of the base name here, not a variant. ViewBackgroundColorLight is the
        /// plain entry and ViewBackgroundColorLightDark is its twin, so the twin is found by
        /// appending Dark to the full name; ViewsForegroundColorLight follows the same pattern.
        /// </summary>
        public string ViewBackgroundColorLight { get; set; } = "#EFEFF4";
        public string ViewBackgroundColorLightDark { get; set; } = "#252a2e";

        public string PrimaryForegroundColor { get; set; } = "#323232";
        public string PrimaryForegroundColorDark { get; set; } = "#ffffff";
        public string ViewsForegroundColor { get; set; } = "#323232";
        public string ViewsForegroundColorDark { get; set; } = "#FFFFFF";
        public string ViewsForegroundColorLight { get; set; } = "#909090";
        public string ViewsForegroundColorLightDark { get; set; } = "#f2f2f2";

        public string SectionHeaderBackgroundColor { get; set; } = "#BDC1C9";
        public string SectionHeaderBackgroundColorDark { get; set; } = "#252a2e";
        public string SectionHeaderForegroundColor { get; set; } = "#262626";
        public string SectionHeaderForegroundColorDark { get; set; } = "#ffffff";

        /// <summary>
        /// These four defaults are identical to the SectionHeader group above, but they are
        /// separate properties, so overriding a section header colour leaves the selected list item
        /// colour unchanged.
        /// </summary>
        public string SelectedListItemBackgroundColor { get; set; } = "#BDC1C9";
        public string SelectedListItemBackgroundColorDark { get; set; } = "#252a2e";
        public string SelectedListItemForegroundColor { get; set; } = "#262626";
        public string SelectedListItemForegroundColorDark { get; set; } = "#ffffff";

        public string ListSeparatorColor { get; set; } = "#BDC1C9";
        public string ListSeparatorColorDark { get; set; } = "#494b4e";

        /// <summary>
        /// Both variants of each splash entry hold the same value, so switching between plain and
        /// Dark leaves the splash unchanged unless both properties are set differently.
        /// </summary>
        public string SplashBackgroundColor { get; set; } = "#F72717";
        public string SplashBackgroundColorDark { get; set; } = "#F72717";
        public string SplashLoaderColor { get; set; } = "#FFFFFF";
        public string SplashLoaderColorDark { get; set; } = "#FFFFFF";

        /// <summary>
        /// As with the splash group, each login/register default is identical across variants, so
        /// an override has to set both the plain and the Dark property to affect both.
        /// </summary>
        public string LoginRegisterFormBackgroundColor { get; set; } = "#F72717";
        public string LoginRegisterFormBackgroundColorDark { get; set; } = "#F72717";
        public string LoginRegisterFormItemsColor { get; set; } = "#FFFFFF";
        public string LoginRegisterFormItemsColorDark { get; set; } = "#FFFFFF";

        public string MenuHeaderBackgroundColor { get; set; } = "#F2F2F2";
        public string MenuHeaderBackgroundColorDark { get; set; } = "#252a2e";
        public string MenuHeaderForegroundColor { get; set; } = "#323232";
        public string MenuHeaderForegroundColorDark { get; set; } = "#FFFFFF";
        public string MenuBackgroundColor { get; set; } = "#FFFFFF";
        public string MenuBackgroundColorDark { get; set; } = "#3b4249";
        public string MenuSeparatorColor { get; set; } = "#EAEAEC";
        public string MenuSeparatorColorDark { get; set; } = "#494b4e";
        public string MenuTextColor { get; set; } = "#323232";
        public string MenuTextColorDark { get; set; } = "#FFFFFF";
        public string MenuIconColor { get; set; } = "#323232";
        public string MenuIconColorDark { get; set; } = "#C5C5CD";

        /// <summary>
        /// BottomMenuSelected and BottomMenuUnselected drop the Color suffix used by most names,
        /// but their twins still end in Dark like every other pair.
        /// </summary>
        public string BottomMenuBackgroundColor { get; set; } = "#F2F2F2";
        public string BottomMenuBackgroundColorDark { get; set; } = "#252a2e";
        public string BottomMenuSelected { get; set; } = "#F72717";
        public string BottomMenuSelectedDark { get; set; } = "#F72717";
        public string BottomMenuUnselected { get; set; } = "#323232";
        public string BottomMenuUnselectedDark { get; set; } = "#C5C5CD";

        public string TopMenuBackgroundColor { get; set; } = "#F2F2F2";
        public string TopMenuBackgroundColorDark { get; set; } = "#252a2e";
        public string TopMenuForegroundColor { get; set; } = "#323232";
        public string TopMenuForegroundColorDark { get; set; } = "#F72717";

        /// <summary>
        /// The like, comment and share groups each pair an active and an inactive colour. The
        /// active defaults are #F72717 in both variants except ActionShareSharedColorDark, which is
        /// #F25022, and every inactive pair is #323232 plain and #C5C5CD Dark.
        /// </summary>
        public string ActionLikeLikedColor { get; set; } = "#F72717";
        public string ActionLikeLikedColorDark { get; set; } = "#F72717";
        public string ActionLikeNotLikedColor { get; set; } = "#323232";
        public string ActionLikeNotLikedColorDark { get; set; } = "#C5C5CD";

        public string ActionCommentCommentedColor { get; set; } = "#F72717";
        public string ActionCommentCommentedColorDark { get; set; } = "#F72717";
        public string ActionCommentNotCommentedColor { get; set; } = "#323232";
        public string ActionCommentNotCommentedColorDark { get; set; } = "#C5C5CD";

        public string ActionShareSharedColor { get; set; } = "#F72717";
        public string ActionShareSharedColorDark { get; set; } = "#F25022";
        public string ActionShareNotSharedColor { get; set; } = "#323232";
        public string ActionShareNotSharedColorDark { get; set; } = "#C5C5CD";

        public string WallBackgroundColor { get; set; } = "#EBEBF1";
        public string WallBackgroundColorDark { get; set; } = "#252a2e";
        public string PostHeaderBackgroundColor { get; set; } = "#F2F2F2";
        public string PostHeaderBackgroundColorDark { get; set; } = "#353c44";
        public string PostHeaderForegroundColor { get; set; } = "#323232";
        public string PostHeaderForegroundColorDark { get; set; } = "#FFFFFF";
        public string PostBackgroundColor { get; set; } = "#FFFFFF";
        public string PostBackgroundColorDark { get; set; } = "#353c44";
        public string PostDateColor { get; set; } = "#6C7A89";
        public string PostDateColorDark { get; set; } = "#C5C5CD";
        /// <summary>
        /// Uses PostDateColor's two values with the variants swapped: #C5C5CD plain and #6c7a89
        /// Dark, whereas the date has #6C7A89 plain and #C5C5CD Dark.
        /// </summary>
        public string PostSocialNetworkIconColor { get; set; } = "#C5C5CD";
        public string PostSocialNetworkIconColorDark { get; set; } = "#6c7a89";

        /// <summary>
        /// CarouselCurrent keeps #F72717 in both variants while CarouselDefault changes, so only
        /// the non-current indicator follows the variant.
        /// </summary>
        public string CarouselCurrent { get; set; } = "#F72717";
        public string CarouselCurrentDark { get; set; } = "#F72717";
        public string CardCarouselTitleColor { get; set; } = "#323232";
        public string CardCarouselTitleColorDark { get; set; } = "#ffffff";
        public string CarouselDefault { get; set; } = "#F2F2F2";
        public string CarouselDefaultDark { get; set; } = "#BDC1C9";
        public string CardCarouselGradientColor { get; set; } = "#323232";
        public string CardCarouselGradientColorDark { get; set; } = "#000000";
        public string CardBackgroundDefaultColor { get; set; } = "#323232";
        public string CardBackgroundDefaultColorDark { get; set; } = "#222222";

        public string PopupBackgroundColor { get; set; } = "#FFFFFF";
        public string PopupBackgroundColorDark { get; set; } = "#000000";
        public string PopupTitleColor { get; set; } = "#262626";
        public string PopupTitleColorDark { get; set; } = "#FFFFFF";
        public string PopupTextColor { get; set; } = "#262626";
        public string PopupTextColorDark { get; set; } = "#FFFFFF";
        /// <summary>
        /// Same pair as ButtonsColor and ProgressBarColor (#323232 plain, #F72717 Dark), but held
        /// separately, so each must be overridden on its own.
        /// </summary>
        public string PopupButtonColor { get; set; } = "#323232";
        public string PopupButtonColorDark { get; set; } = "#F72717";
        public string PopupButtonTextColor { get; set; } = "#FFFFFF";
        public string PopupButtonTextColorDark { get; set; } = "#FFFFFF";

        public string ProgressBarColor { get; set; } = "#323232";
        public string ProgressBarColorDark { get; set; } = "#F72717";

        public string HighLightColor { get; set; } = "#A1A1A1";
        public string HighLightColorDark { get; set; } = "#b5b5b5";

        public string GoUpIconColor { get; set; } = "#F72717";
        public string GoUpIconColorDark { get; set; } = "#F72717";

        public string ButtonsColor { get; set; } = "#323232";
        public string ButtonsColorDark { get; set; } = "#F72717";
        /// <summary>
        /// Spelling mixes Button and Buttons within this group (ButtonsColor, ButtonDisabledColor,
        /// ButtonsDisabledTextColor), so names must be matched exactly rather than by pattern.
        /// </summary>
        public string ButtonDisabledColor { get; set; } = "#EFEFEF";
        public string ButtonDisabledColorDark { get; set; } = "#B2B2B2";
        public string ButtonsDisabledTextColor { get; set; } = "#DCDCDC";
        public string ButtonsDisabledTextColorDark { get; set; } = "#ffffff";
        public string ButtonsTextColor { get; set; } = "#FFFFFF";
        public string ButtonsTextColorDark { get; set; } = "#FFFFFF";
        /// <summary>
        /// Both Fab background states are identical across variants, so only the enabled or
        /// disabled choice changes the colour, never the Dark switch.
        /// </summary>
        public string FabStateSelectorEnabledBgColor { get; set; } = "#F72717";
        public string FabStateSelectorEnabledBgColorDark { get; set; } = "#F72717";
        public string FabStateSelectorDisabledBgColor { get; set; } = "#A1A1A1";
        public string FabStateSelectorDisabledBgColorDark { get; set; } = "#A1A1A1";

        public string NotificationUnreadBgColor { get; set; } = "#FAD7D4";
        public string NotificationUnreadBgColorDark { get; set; } = "#22272c";
        public string NotificationUnreadTextColor { get; set; } = "#262626";
        public string NotificationUnreadTextColorDark { get; set; } = "#ffffff";

        public string EditBackgroundColor { get; set; } = "#F2F2F2";
        public string EditBackgroundColorDark { get; set; } = "#494b4e";
        public string EditForegroundColor { get; set; } = "#262626";
        public string EditForegroundColorDark { get; set; } = "#ffffff";
        public string EditPlaceholderColor { get; set; } = "#C2BEBE";
        public string EditPlaceholderColorDark { get; set; } = "#9b9b9b";

        /// <summary>
        /// Repeats the ViewBackgroundColorLight pair (#EFEFF4 plain, #252a2e Dark) as an
        /// independent default that does not follow changes to that property.
        /// </summary>
        public string UgcChooserBackgroundColor { get; set; } = "#EFEFF4";
        public string UgcChooserBackgroundColorDark { get; set; } = "#252a2e";

        /// <summary>
        /// The outgoing bubble background and message text keep the same value in both variants,
        /// while the date colour differs between them.
        /// </summary>
        public string ChatOutcomingMessageBackgroundColor { get; set; } = "#F72717";
        public string ChatOutcomingMessageBackgroundColorDark { get; set; } = "#F72717";
        public string ChatOutcomingMessageForegroundColor { get; set; } = "#FFFFFF";
        public string ChatOutcomingMessageForegroundColorDark { get; set; } = "#FFFFFF";
        public string ChatOutcomingDateForegroundColor { get; set; } = "#EFEFF4";
        public string ChatOutcomingDateForegroundColorDark { get; set; } = "#FFFFFF";
        /// <summary>
        /// #DAF1FC and #daf1fc are the same colour written in two letter cases, so this pair does
        /// not change between variants.
        /// </summary>
        public string ChatOutcomingLinkForegroundColor { get; set; } = "#DAF1FC";
        public string ChatOutcomingLinkForegroundColorDark { get; set; } = "#daf1fc";

        /// <summary>
        /// Same pair as PostDateColor (#6C7A89 plain, #C5C5CD Dark), kept as a separate property
        /// that does not follow changes to the post date.
        /// </summary>
        public string ChatIncomingUserNameForegroundColor { get; set; } = "#6C7A89";
        public string ChatIncomingUserNameForegroundColorDark { get; set; } = "#C5C5CD";
        public string ChatIncomingMessageBackgroundColor { get; set; } = "#F0F0F0";
        public string ChatIncomingMessageBackgroundColorDark { get; set; } = "#252a2e";
        public string ChatIncomingMessageForegroundColor { get; set; } = "#262626";
        public string ChatIncomingMessageForegroundColorDark { get; set; } = "#ffffff";
        /// <summary>
        /// The incoming date colour is #9B9B9B in both variants, so the Dark switch leaves it
        /// unchanged.
        /// </summary>
        public string ChatIncomingDateForegroundColor { get; set; } = "#9B9B9B";
        public string ChatIncomingDateForegroundColorDark { get; set; } = "#9B9B9B";

        public string ChatReplyBackgroundColor { get; set; } = "#D3D3D3";
        public string ChatReplyBackgroundColorDark { get; set; } = "#494b4e";

        public string ChatReplyForegroundColor { get; set; } = "#494B4E";
        public string ChatReplyForegroundColorDark { get; set; } = "#ffffff";
        public string ChatReplyHeaderForegroundColor { get; set; } = "#494B4E";
        public string ChatReplyHeaderForegroundColorDark { get; set; } = "#d3d3d3";

        public string ChatReactionsBackground { get; set; } = "#EAEAEC";
        public string ChatReactionsBackgroundDark { get; set; } = "#252a2e";
        public string ChatReactionsMsgBackground { get; set; } = "#F0F0F0";
        public string ChatReactionsMsgBackgroundDark { get; set; } = "#252a2e";
        public string ChatReactionsMsgStroke { get; set; } = "#FFFFFF";
        public string ChatReactionsMsgStrokeDark { get; set; } = "#353c44";
        /// <summary>
        /// #D3D3D3 and #d3d3d3 differ only in letter case, so this foreground is the same in both
        /// variants.
        /// </summary>
        public string ChatReactionsMsgForegroundColor { get; set; } = "#D3D3D3";
        public string ChatReactionsMsgForegroundColorDark { get; set; } = "#d3d3d3";

        public string ChatInputElementBackgroundColor { get; set; } = "#EFEFEF";
        public string ChatInputElementBackgroundColorDark { get; set; } = "#252a2e";

        /// <summary>
        /// This pair is the ChatInputElementBackgroundColor pair swapped: the plain foreground uses
        /// the Dark background value and the Dark foreground uses the plain background value.
        /// </summary>
        public string ChatInputElementForegroundColor { get; set; } = "#252A2E";
        public string ChatInputElementForegroundColorDark { get; set; } = "#efefef";

        /// <summary>
        /// Repeats the ViewsForegroundAlternateColor pair (#505050, #dddcdc) as independent
        /// defaults, so overriding one does not update the other.
        /// </summary>
        public string ChatSystemMessageForegroundColor { get; set; } = "#505050";
        public string ChatSystemMessageForegroundColorDark { get; set; } = "#dddcdc";

        /// <summary>
        /// The podium background reuses the ButtonsColor pair (#323232 plain, #F72717 Dark) as its
        /// own copy.
        /// </summary>
        public string PodiumBackgroundColor { get; set; } = "#323232";
        public string PodiumBackgroundColorDark { get; set; } = "#F72717";
        public string PodiumForegroundColor { get; set; } = "#FFFFFF";
        public string PodiumForegroundColorDark { get; set; } = "#FFFFFF";
        public string PodiumCurrentBackgroundColor { get; set; } = "#F72717";
        public string PodiumCurrentBackgroundColorDark { get; set; } = "#03C9A9";
        public string PodiumCurrentForegroundColor { get; set; } = "#FFFFFF";
        public string PodiumCurrentForegroundColorDark { get; set; } = "#FFFFFF";

        public string CurrentChallengeHeaderBackground { get; set; } = "#F72717";
        public string CurrentChallengeHeaderBackgroundDark { get; set; } = "#F72717";
        public string CurrentChallengeBackground { get; set; } = "#F2F2F2";
        public string CurrentChallengeBackgroundDark { get; set; } = "#E3F5FF";

        public string IncomingChallengesHeaderBackground { get; set; } = "#F72717";
        public string IncomingChallengesHeaderBackgroundDark { get; set; } = "#03C9A8";
        public string IncomingChallengesBackground { get; set; } = "#F2F2F2";
        public string IncomingChallengesBackgroundDark { get; set; } = "#E2FCF9";

        public string EndedChallengesHeaderBackground { get; set; } = "#F2F2F2";
        public string EndedChallengesHeaderBackgroundDark { get; set; } = "#F2F2F2";
        public string EndedChallengesBackground { get; set; } = "#F2F2F2";
        public string EndedChallengesBackgroundDark { get; set; } = "#F7F7F7";

        public string ChallengeDescriptionBackground { get; set; } = "#F2F2F2";
        public string ChallengeDescriptionBackgroundDark { get; set; } = "#F3F3F3";

        /// <summary>
        /// The challenge state colours (Orange, Countdown, Inprogress, Created, Default) hold the
        /// same value in both variants, and three of them share #F72717.
        /// </summary>
        public string ChallengeOrange { get; set; } = "#EF4836";
        public string ChallengeOrangeDark { get; set; } = "#EF4836";
        public string ChallengeCountdown { get; set; } = "#F72717";
        public string ChallengeCountdownDark { get; set; } = "#F72717";
        public string ChallengeInprogress { get; set; } = "#F72717";
        public string ChallengeInprogressDark { get; set; } = "#F72717";
        public string ChallengeCreated { get; set; } = "#F72717";
        public string ChallengeCreatedDark { get; set; } = "#F72717";
        public string ChallengeDefault { get; set; } = "#323232";
        public string ChallengeDefaultDark { get; set; } = "#323232";

        public string ChallengeRegisterbuttonbg { get; set; } = "#323232";
        public string ChallengeRegisterbuttonbgDark { get; set; } = "#FCBF00";
        public string ChallengeRegisterbuttontext { get; set; } = "#F2F2F2";
        public string ChallengeRegisterbuttontextDark { get; set; } = "#FFFFFF";

        /// <summary>
        /// Both Ugc popup button defaults are the same in each variant: #F72717 for the background
        /// and #FFFFFF for the icon.
        /// </summary>
        public string UgcPopupBtnBackgroundColor { get; set; } = "#F72717";
        public string UgcPopupBtnBackgroundColorDark { get; set; } = "#F72717";
        public string UgcPopupBtnIconColor { get; set; } = "#FFFFFF";
        public string UgcPopupBtnIconColorDark { get; set; } = "#FFFFFF";

        public string BadgesTitleColor { get; set; } = "#F72717";
        public string BadgesTitleColorDark { get; set; } = "#F72717";

        public string NoBadgesTitleColor { get; set; } = "#323232";
        public string NoBadgesTitleColorDark { get; set; } = "#F72717";

        public string BadgesLineColor { get; set; } = "#F72717";
        public string BadgesLineColorDark { get; set; } = "#EF4836";

        public string MyActivityGraphTitleColor { get; set; } = "#F72717";
        public string MyActivityGraphTitleColorDark { get; set; } = "#FFFFFF";
        public string MyActivityPeriodBtnColor { get; set; } = "#F72717";
        public string MyActivityPeriodBtnColorDark { get; set; } = "#FFFFFF";

        public string MyActivityCarouselDefaultColor { get; set; } = "#323232";
        public string MyActivityCarouselDefaultColorDark { get; set; } = "#000000";
        public string MyActivityCarouselCurrentColor { get; set; } = "#F72717";
        public string MyActivityCarouselCurrentColorDark { get; set; } = "#FFFFFF";

        public string PollQuizzDefaultHeaderColor { get; set; } = "#323232";
        public string PollQuizzDefaultHeaderColorDark { get; set; } = "#383F47";
        public string PollQuizzDefaultHeaderTextColor { get; set; } = "#FFFFFF";
        public string PollQuizzDefaultHeaderTextColorDark { get; set; } = "#FFFFFF";

    }
}
