/*
 * Data holder for one quiz content entry: its position, text, nested text list, optional media,
 * flags for removal, addition, edit lock and fixing, and a count of user answers.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Quizz
{
    public class PostQuizzContentSdo
    {
        public Guid Id { get; set; }

        public int Position { get; set; }

        public IEnumerable<PostQuizzTextSdo> ContentList { get; set; }

        public string Text { get; set; }

        public Guid? MediaId { get; set; }

        public string MediaShort { get; set; }

        public bool IsRemoved { get; set; }

        public bool IsAdd { get; set; }

        public bool IsFirst { get; set; }

        public bool IsNotEditable { get; set; }

        public int NbUserAnswers { get; set; }

        public bool IsFixed { get; set; }
    }
}
