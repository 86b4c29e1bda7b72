/*
 * Pairs generated content infos with the total number of guidelines.
 */
namespace Eltaria.DataObject.Cognitive.Moderation;

public class UgcModerationGuideLinesMatchingInternalResponse
{
    public GeneratedContentInfosSdo GeneratedContentInfos { get; set; }
    public int TotalNumberOfGuidelines { get; set; }
}
