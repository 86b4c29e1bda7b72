/*
 * A survey proposition with a new random id, its contents, its categories and a media permission.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Edit.Survey
{
    public class PostQuizzPropositionSdo
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public IEnumerable<PostQuizzPropositionContentSdo> ContentList { get; set; }
        /// <summary>
        /// Categories start as an empty list, while ContentList starts null.
        /// </summary>
        public IEnumerable<PostQuizzPropositionCategorySdo> Categories { get; set; } = new List<PostQuizzPropositionCategorySdo>();
        public bool CanAddMedia { get; set; }
    }
}
