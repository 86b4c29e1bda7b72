/*
 * Models the results of text moderation. The response holds a list of results, each either a
 * message result or an HTML result, and reports the text as offensive when any result found bad
 * terms. The abstract base carries the JsonConverter attribute, so on reading, Newtonsoft rebuilds
 * each item as the right subclass from its ModerationResultType. The subclasses write that value
 * from their get-only overrides.
 */
using System.Collections.Generic;
using System.Linq;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.WebAPI.ApiRequests.Moderation;
using Eltaria.DataObject.WebAPI.ApiResponses.Moderation.JsonConverters;
using Newtonsoft.Json;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Moderation;

public class ModerateTextResponseSdo : ControllerResponsePcl
{
    public ModerateTextResponseSdo() { }

    public ModerateTextResponseSdo(bool s, string m)
        : base(s, m) { }

    public ModerateTextResponseSdo(List<ModerateTextResultSdo> results)
        : base(true)
    {
        Results = results;
    }

    public List<ModerateTextResultSdo> Results { get; set; }

    /// <summary>
    /// False when Results is null or empty. For example, two results whose BadTerms are [] and
    /// ["x"] give true.
    /// </summary>
    public bool IsOffensive => Results?.Any(it => it.IsOffensive) == true;
}

[JsonConverter(typeof(ModerateTextResultConverter))]
public abstract class ModerateTextResultSdo
{
    protected ModerateTextResultSdo(string name, List<string> badTerms)
    {
        Name = name;
        BadTerms = badTerms;
    }

    public ModerateTextResultSdo() { }

    public string Name { get; set; }

    /// <summary>
    /// Starts as an empty list, but the protected constructor stores its argument as given, so
    /// BadTerms can be null; IsOffensive then returns false.
    /// </summary>
    public List<string> BadTerms { get; set; } = new List<string>();

    public bool IsOffensive => BadTerms?.Any() == true;

    /// <summary>
    /// Get-only with no initializer, so the base returns the enum's default value. The two
    /// subclasses override it with the values the converter dispatches on.
    /// </summary>
    public virtual ModerationResultTypeSdo ModerationResultType { get; }
}

public class MessageModerateTextResultSdo : ModerateTextResultSdo
{
    public MessageModerateTextResultSdo() { }

    /// <summary>
    /// The subclass for results that carry an ErrorMessage; it serializes ModerationResultType as
    /// ErrorMessage.
    /// </summary>
    public MessageModerateTextResultSdo(string name, List<string> badTerms, string errorMessage)
        : base(name, badTerms)
    {
        ErrorMessage = errorMessage;
    }

    public string ErrorMessage { get; set; }

    public override ModerationResultTypeSdo ModerationResultType => ModerationResultTypeSdo.ErrorMessage;
}

public class HtmlModerateTextResultSdo : ModerateTextResultSdo
{
    public HtmlModerateTextResultSdo() { }

    /// <summary>
    /// The subclass for results that carry HtmlText; it serializes ModerationResultType as
    /// HtmlText.
    /// </summary>
    public HtmlModerateTextResultSdo(string name, List<string> badTerms, string htmlText)
        : base(name, badTerms)
    {
        HtmlText = htmlText;
    }

    public string HtmlText { get; set; }

    public override ModerationResultTypeSdo ModerationResultType => ModerationResultTypeSdo.HtmlText;
}
