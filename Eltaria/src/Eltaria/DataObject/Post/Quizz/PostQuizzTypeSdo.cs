namespace Eltaria.DataObject.Post.Quizz
{
    /// <summary>
    /// ResultWhenFinish is 0 and so is the default value of this enum.
    /// </summary>
    public enum PostQuizzTypeSdo
    {
        /// <summary>
        /// Resultat a la fin
        /// </summary>
        ResultWhenFinish,

        /// <summary>
        /// Progressive result
        /// Une fois la question repondue on voit la correct answer
        /// </summary>
        ProgressiveResult
    }
}
