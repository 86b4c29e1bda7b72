namespace Eltaria.DataObject.Post.Quizz
{
    /// <summary>
    /// Le type de la tuile associé à l'étape "récompense" d'un post social Quizz
    /// </summary>
    public enum PostQuizzRewardTypeSdo
    {
        /// <summary>
        /// Begin = 0, Intermediate = 1 and End = 2, in the order the reward steps appear.
        /// </summary>
        Begin,
        Intermediate,
        End
    }
}
