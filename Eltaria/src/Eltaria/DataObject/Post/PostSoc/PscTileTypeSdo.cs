namespace Eltaria.DataObject.Post.PostSoc
{
    /// <summary>
    /// Le type de la tuile associé à l'étape "tuiles" d'un post social qui est configuré
    /// </summary>
    public enum PscTileTypeSdo
    {
        // Types pour les tuiles "smc"
        SmcSelect,
        /// <summary>
        /// Every member is an implicit ordinal in declaration order: Smc types 0 to 5, poll types 6
        /// to 8 and quiz types 9 to 11. Adding a member inside a group renumbers every later group.
        /// </summary>
        SmcVote,
        SmcDeliberate,
        SmcWinner,
        SmcSubmit,
        SmcSubmitReward,
        
        // Types pour les tuiles "sondages"
        PollTile,
        PollReward,
        PollResult,
        
        // Types pour les tuiles "quiz"
        QuizzTile,
        QuizzReward,
        QuizzResult
    }
}
