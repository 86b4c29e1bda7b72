/*
 * Carries one generation's outcome: text variants, quota state and message, ids, finish reason and
 * token usage. The constructor fills in the text list, the usage and a fresh content id.
 */
using Newtonsoft.Json;

namespace Eltaria.DataObject.Cognitive;

public class GeneratedContentInfosSdo
{
    public GeneratedContentInfosSdo()
    {
        TextList = new List<string>();
        Usage = new GenAIUsageSdo();
        GeneratedContentId = Guid.NewGuid();
    }

    public List<string> TextList { get; set; }
    public bool Quotareached { get; set; }
    public string MessageToNoty { get; set; }
    public Guid? SessionId { get; set; }
    public Guid GeneratedContentId { get; set; }
    public GenAIFinishReasonSdo? FinishReason { get; set; }
    public GenAIUsageSdo Usage { get; set; }
    public QuotaErrorTypeSdo? QuotaErrorType { get; set; }

    /// <summary>
    /// Copies the ids, quota flag, message, session and finish reason. The clone gets an empty
    /// TextList, shares the source's Usage instance and has a null QuotaErrorType.
    /// </summary>
    public GeneratedContentInfosSdo Clone()
    {
        return new GeneratedContentInfosSdo()
        {
            GeneratedContentId = GeneratedContentId,
            Quotareached = Quotareached,
            MessageToNoty = MessageToNoty,
            SessionId = SessionId,
            FinishReason = FinishReason,
            Usage = Usage
        };
    }

    /// <summary>
    /// TextList and Usage must be non-null; texts a and b print as Text=a##b.
    /// </summary>
    public override string ToString()
    {
        return
            $"SessionId={SessionId}, GeneratedContentId={GeneratedContentId}, Text={String.Join("##", TextList)}, Usage={Usage.ToString()}, FinishReason={FinishReason}, MessageToNoty={MessageToNoty}";
    }
}
