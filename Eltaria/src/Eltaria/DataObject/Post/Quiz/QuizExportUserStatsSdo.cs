/*
 * Per-user row of a quiz export, with identity fields, the count of right answers and a date.
 */
using System;

namespace Eltaria.DataObject.Post.Quiz
{
    public class QuizExportUserStatsSdo
    {
        public string Permalink { get; set; }
        public string Email { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public int NbRightAnswer { get; set; }
        public DateTime Date { get; set; }
    }
}
