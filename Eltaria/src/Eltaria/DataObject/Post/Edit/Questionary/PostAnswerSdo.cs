/*
 * Settable data for one answer: a position, content entries, a counter and two flags.
 */
using System;
namespace Eltaria.DataObject.Post.Edit.Questionary
{
    public class PostAnswerSdo
    {
        /// <summary>
        /// Each instance starts with a fresh Guid, which a caller may overwrite.
        /// </summary>
        public System.Guid Id { get; set; } = System.Guid.NewGuid();
        public int Position { get; set; }
        public System.Collections.Generic.IEnumerable<PostAnswerContentSdo> ContentList { get; set; }
        public int NbUserAnswers { get; set; }
        public bool IsGoodAnswer { get; set; }
        public bool IsAddOptions { get; set; }
    }
}
