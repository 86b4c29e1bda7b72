namespace Eltaria.DataObject.SocialMediaPublishing
{
    /// <summary>
    /// All SocialMediaContent states
    /// </summary>
    public enum SmpStateSdo
    {
        /// <summary>
        /// When entity is beeing edited (in the wizard) but not finalized, it remains in a draft state
        /// </summary>
        draft,
        
        /// <summary>
        /// When entity has been published but an error occurred while publishing on social networks
        /// <para>Also, when publish now is executed and at least 1 SocialAction is not successfull</para>
        /// </summary>
        failed,
        
        /// <summary>
        /// When the post is scheduled to be published
        /// <para>Or publish now is executed and all SocialActions were successfull</para>
        /// </summary>
        planned,

        /// <summary>
        /// When the post is published on the networks and indexed in eltaria
        /// </summary>
        published
    }
}
