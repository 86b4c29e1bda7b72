/*
 * One culture-tagged text for a proposition category, with a fresh Guid per instance.
 */
namespace Eltaria.DataObject.Post.Edit.Survey
{
    public class PostQuizzPropositionCategoryContentSdo
    {
        public System.Guid Id { get; set; } = System.Guid.NewGuid();
        public string Culture { get; set; }
        public string Text { get; set; }
    }
}
