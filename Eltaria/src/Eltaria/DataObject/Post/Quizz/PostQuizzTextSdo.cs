/*
 * Localized quiz text with an active flag and an optional media id and short. Clone copies the id,
 * culture, text and active flag.
 */
using System;

namespace Eltaria.DataObject.Post.Quizz
{
    public class PostQuizzTextSdo
    {
        public Guid Id { get; set; }
        public string Culture { get; set; }
        public string Text { get; set; }
        public bool IsActive { get; set; }
        public Guid? MediaId { get; set; }
        public string MediaShort { get; set; }

        public PostQuizzTextSdo Clone()
        {
            return new PostQuizzTextSdo { Id = Id, Culture = Culture, Text = Text, IsActive = IsActive };
        }
    }
}
