namespace Eltaria.DataObject.Post.PostSoc.Voters
{
    /// <summary>
    /// Members are implicit ordinals starting at 0 (ViewPost = 0, ViewPostStats = 4). Inserting or
    /// reordering members shifts the numbers of every later member.
    /// </summary>
    public enum UserPostActionSdo
    {
        /// <summary>
        /// La personne a accès à la page
        /// </summary>
        ViewPost,
        
        /// <summary>
        /// La personne a la capacité d'éditer
        /// </summary>
        EditPost,
        
        /// <summary>
        /// La personne a la capacité d'archiver ou non le post (cela inclut peut-être
        /// des droits partiels, prenant en compte des restrictions de temps)
        /// </summary>
        ArchivePost,
        
        /// <summary>
        /// La personne a le droit de supprimer le post
        /// </summary>
        DeletePost,

        /// <summary>
        /// La personne a accès aux stats du post
        /// </summary>
        ViewPostStats,
    }
}
