/*
 * Lists the states a post can be in, each with a fixed integer. Values run from 0 to 40 with no
 * gaps or repeats, so a stored integer maps back to exactly one member. Names mix lower case,
 * upper case and camel case, so a case-sensitive parse needs the exact spelling.
 */
namespace Eltaria.DataObject.Post
{
    public enum PostSocStateSdo
    {
        /// <summary>
        /// Explicit values from 0; none is the default state.
        /// </summary>
        none = 0,
        draft = 1,
        waitingvalidation = 2,
        refused = 3,
        validated = 4,
        published = 5,
        archived = 6,
        deleted = 7,
        hiddendraft = 8,
        proposed = 9,
        suggested = 10,
        processing = 11,
        processingerror = 12,
        bookmark = 13,
        AWAITING_ELTARIA_CREATION = 14,
        ActionCompleted = 15,
        Anonymous = 16,
        ChallengeJoinable = 17,
        Expired = 18,
        NEED_REFORMULATING = 19,
        ObjectivesMet = 20,
        ObjectivesNotMet = 21,
        Processed = 22,
        PublicationFailOnRetry = 23,
        PublicationWaitingForFinalApproval = 24,
        RelayedExternally = 25,
        RetryPublicationFailOnRetry = 26,
        RetryUnset = 27,
        RetryWaitingForFinalApproval = 28,
        Scheduled = 29,
        ToModerate = 30,
        Trusted = 31,
        UNPUBLISHED = 32,
        Unset = 33,
        WaitingForFinalApproval = 34,
        WaitingForPublication = 35,
        WaveCompleted = 36,
        WaveOngoing = 37,
        WaveReady = 38,
        WebinarStarted = 39,
        Banned = 40
    }
}
