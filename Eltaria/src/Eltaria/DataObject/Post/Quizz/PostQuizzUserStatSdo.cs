using System;

using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Post.Quizz
{
    /// <summary>
    /// Pour le "temps passé sur le quizz"
    /// </summary>
    public class PostQuizzUserStatSdo
    {
        /// <summary>
        /// Holds the user and the start and end dates used to measure time spent.
        /// </summary>
        public UserLightSdo User { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
