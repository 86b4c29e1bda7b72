/*
 * Lists of users who answered a question correctly and incorrectly.
 */
using System.Collections.Generic;

using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Post.Quizz
{
    public class PostQuizzStatQuestionUsersSdo
    {
        public List<UserLightSdo> UsersGoodAnswerList { get; set; }
        public List<UserLightSdo> UsersBadAnswerList { get; set; }
    }
}
