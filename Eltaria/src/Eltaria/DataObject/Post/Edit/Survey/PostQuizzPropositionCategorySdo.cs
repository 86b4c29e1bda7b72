/*
 * Groups a proposition category's culture-tagged texts with its position, and each instance starts
 * with a fresh Guid.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Edit.Survey
{
    public class PostQuizzPropositionCategorySdo
    {
        public System.Guid Id { get; set; } = System.Guid.NewGuid();
        public System.Collections.Generic.IEnumerable<PostQuizzPropositionCategoryContentSdo> ContentList { get; set; }
        public int Position { get; set; }
    }
}
