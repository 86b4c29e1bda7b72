/*
 * Kinds of toast notification that carry a user preference. Values are explicit and grouped in
 * blocks of ten: Usc items start at 20, newsletter and company at 30, chat at 40, admin content at
 * 50 and user requests at 60. The numbers 8, 9 and 12 are unassigned.
 */
namespace Eltaria.DataObject.ToastPreference
{
    public enum ToastPreferenceTypeSdo
    {
        None = 0,
        Badge = 1,
        Leaderboard = 2,
        Mention = 3,
        Invitation = 4,
        CommentReaction = 5,
        Bonusly = 6,
        Panopli = 7,
        Campaign = 10,
        Challenge = 11,
        Live = 13,
        Competition = 14,
        UscWaiting = 20,
        UscAccepted = 21,
        UscComment = 22,
        UscLike = 23,
        UscShare = 24,
        Newsletter = 30,
        Company = 31,
        NewPost = 32,
        RoomInvitation = 40,
        UserWroteMessage = 41,
        ChatMessageReaction = 42,
        AdminContentLike = 50,
        AdminContentComment = 51,
        UserRequestFront = 60
    }
}
