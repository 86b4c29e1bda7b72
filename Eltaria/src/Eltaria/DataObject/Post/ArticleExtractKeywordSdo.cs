/*
 * Holds a keyword name with an integer score; Clone builds a new instance that carries the same
 * name and score.
 */
namespace Eltaria.DataObject.Post
{
    using System;

    public class ArticleExtractKeywordSdo : ICloneable
    {
        public string Name { get; set; }

        public int Score { get; set; }

        public object Clone()
        {
            return new ArticleExtractKeywordSdo
            {
                Name = this.Name,
                Score = this.Score
            };
        }
    }
}
