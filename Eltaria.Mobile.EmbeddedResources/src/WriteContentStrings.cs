/*
 * Exposes localized UI text as static properties; each getter passes its own name as the key to
 * one shared lookup, which reads the WriteContent resources in the current UI culture at the
 * moment of the read.
 */
namespace Eltaria.Mobile.EmbeddedResources;

using Eltaria.Mobile.EmbeddedResources.Strings;
using System.Globalization;
using System.Text;

/// <summary>
/// Holds no state: every property resolves afresh on each get, so a caller that stores the returned
/// string keeps the language that was current when it read it.
/// </summary>
public static class WriteContentStrings
{
    /// <summary>
    /// The thread's CultureInfo.CurrentUICulture at call time picks the language, and the resource
    /// manager falls back through parent cultures to the neutral resources before giving up.
    /// </summary>
    private static string GetString(string value)
    {
        // A key absent from every resource set yields null.
        return WriteContent.ResourceManager.GetString(value, CultureInfo.CurrentUICulture);
    }


    /// <summary>
    /// The key literal in each getter must match the resource entry exactly, including case;
    /// renaming the property alone leaves the lookup unchanged.
    /// </summary>
    public static string TxtQuestionPlaceholder { get => GetString("TxtQuestionPlaceholder"); }

    public static string TxtTitlePlaceholder { get => GetString("TxtTitlePlaceholder"); }

    public static string TxtSuggestCategoryTitle { get => GetString("TxtSuggestCategoryTitle"); }

    public static string TxtSuggestChannelTitle { get => GetString("TxtSuggestChannelTitle"); }

    public static string TxtSuggestChannelMandatoryHint { get => GetString("TxtSuggestChannelMandatoryHint"); }

    public static string TxtImagesWereCutLabel { get => GetString("TxtImagesWereCutLabel"); }

    public static string TxtContentPublishedSoonLabel { get => GetString("TxtContentPublishedSoonLabel"); }

    public static string TxtUgcBeginDateLabel { get => GetString("TxtUgcBeginDateLabel"); }

    public static string TxtUgcEndDateLabel { get => GetString("TxtUgcEndDateLabel"); }

    public static string TxtUgcPublicationDatesTitle { get => GetString("TxtUgcPublicationDatesTitle"); }

    public static string TxtUgcQuickPollInstructionTitle { get => GetString("TxtUgcQuickPollInstructionTitle"); }

    public static string TxtUgcQuickPollAnswersTitle { get => GetString("TxtUgcQuickPollAnswersTitle"); }

    public static string TxtUgcQuickPollAnswerTitle { get => GetString("TxtUgcQuickPollAnswerTitle"); }

    public static string TxtUgcQuickPollAnswerSecondaryLabel { get => GetString("TxtUgcQuickPollAnswerSecondaryLabel"); }

    public static string TxtUgcQuickPollPreciselyTitle { get => GetString("TxtUgcQuickPollPreciselyTitle"); }

    public static string TxtUgcQuickPollAtLeastyTitle { get => GetString("TxtUgcQuickPollAtLeastyTitle"); }

    public static string TxtUgcQuickPollAtMostTitle { get => GetString("TxtUgcQuickPollAtMostTitle"); }

    public static string TxtUgcQuickPollBetweenTitle { get => GetString("TxtUgcQuickPollBetweenTitle"); }

    public static string TxtUgcQuickPollAddAnswerBtnTitle { get => GetString("TxtUgcQuickPollAddAnswerBtnTitle"); }

    public static string TxtUgcStartsOnLabel { get => GetString("TxtUgcStartsOnLabel"); }

    public static string TxtUgcEndsOnLabel { get => GetString("TxtUgcEndsOnLabel"); }

    public static string TxtUseLabel { get => GetString("TxtUseLabel"); }

    public static string TxtRegenerateLabel { get => GetString("TxtRegenerateLabel"); }

    public static string TxtAITitleLabel { get => GetString("TxtAITitleLabel"); }

    public static string TxtCancelLabel { get => GetString("TxtCancelLabel"); }

    /// <summary>
    /// As with every property above, the key must exist in some culture on the fallback chain, or
    /// null reaches the caller.
    /// </summary>
    public static string TxtBonuslyKudosTitleLabel { get => GetString("TxtBonuslyKudosTitleLabel"); }
}
