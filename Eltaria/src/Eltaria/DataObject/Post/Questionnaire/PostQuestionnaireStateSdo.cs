namespace Eltaria.DataObject.Post.Questionnaire
{
    /// <summary>
    /// States are declared in lifecycle order, from Draft = 0 to Finished = 5. Code that compares
    /// states numerically depends on this order.
    /// </summary>
    public enum PostQuestionnaireStateSdo
    {
        /// <summary>
        /// Draft
        /// </summary>
        Draft,

        /// <summary>
        /// Pré-lancement des tuiles
        /// </summary>
        Planned,

        /// <summary>
        /// Post soc en soumission
        /// </summary>
        Submission,

        /// <summary>
        /// Fin de la soumission
        /// </summary>
        SubmitClosed,

        /// <summary>
        /// Publication des résultats
        /// </summary>
        Result,

        /// <summary>
        /// Post soc terminé
        /// </summary>
        Finished
    }
}
