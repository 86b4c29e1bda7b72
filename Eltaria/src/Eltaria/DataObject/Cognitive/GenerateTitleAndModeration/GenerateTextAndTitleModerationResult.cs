/*
 * Holds a generated title and description pair.
 */
namespace Eltaria.DataObject.Cognitive.GenerateTitleAndModeration;

public class GenerateTextAndTitleModerationResult
{
    public string Title { get; set; }
    public string Description  { get; set; }
}
