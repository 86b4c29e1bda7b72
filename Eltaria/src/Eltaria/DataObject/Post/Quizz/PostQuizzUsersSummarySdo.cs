namespace Eltaria.DataObject.Post.Quizz
{
    /// <summary>
    /// Class utilisée pour passer de DAO a REPO
    /// </summary>
    public class PostQuizzUsersSummarySdo
    {
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int GoodAnswers { get; set; }
        public bool Winner { get; set; }
        public int Duration { get; set; }
    }
}
