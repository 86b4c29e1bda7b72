using System;
namespace Eltaria.DataObject.Notifications
{
    // Do NOT add Obsolete enum values to keep comparability with old versions
    public enum NotificationClickActions
    {
        /// <summary>
        /// Values are explicit and must never be renumbered, since installed clients map them by
        /// number.
        /// </summary>
        None = 0, //0 <- Nothing to do on click
        PostDetail = 1, //1 <- Go to post detail
        CommentDetail = 2, //2 <- Go to comment detail
        NewsletterDetail = 3, //3 <- Go to NL detail
        MyEltaria = 4, //4 <- Go to feed
        Challenge = 5, //5 <- Go to challenges
        PostModeration = 6, //6 <- Show popup to user asking challenge to be validated
        UserBadge = 7, //7 <- go to userbadge
        UserKudos = 8, //8 <- go to user kudos gived by admin
        UserDetail = 9, //9 <- go to user detail page
        DisplayPoll = 10, //10 <- go to a specific poll
        DisplayQuiz = 11, //11 <- go to a specific quiz
        RedemptionDemand = 12, //12 <- go to the admin page of redemption demand (action type : redemption = 10 / status : PENDING = 0)
        DisplayPrognosis = 13, //13 <- go to a specific prognosis (aka SuccessMetric Campaign) or to list of prognosis (one or many)
        DisplayMyTrees = 14, //14 <- go to the forest
        NewsletterReadMail = 15, //15 <- go to the url of the email web version of newsletter
        DisplayRoom = 16, //16 <- go to the chat room
        DisplayReliableUserList = 17, //17 <- go to the admin reliable user ranking list
        DisplayAdminTrees = 18, //18 <- go to the admin forest page
        DisplayProfile = 19, //19 <- go to the profile page & popup UserDetail stats
        Suggest = 20, //20 <- go to the suggest page
        SocialAccountList = 21, //21 <- go to my social accounts
        DisplaySmcProject = 22, //22 <- go to the prevalue project page
        DisplayPollResult = 23, //23 <- go to the poll detail page result
        DisplayDeletionDemandAdmin = 24, //24 <- go to the admin deletion demand page
        DisplayProfilePrivacyTab = 25, //25 <- go to Public/My profile tab privacy
        ExportReady = 26, //26 <- go to export page
        DisplayNetworkReconnection = 27, //27 <- display modal to reconnect to provider
        Download = 28, //28 <- start download
        /// <summary>
        /// Clients use this to show the upgrade prompt.
        /// </summary>
        NotSupportedVersion = 29, //29 display modal to upgrade the mobile app
        DisplayQuizResult = 30, //30 <- go to quiz detail for questionnaire status = ResultReleased (50)
        ExportGridStats = 31, //31 <- go to export page in StandAloneGridStats mode
        GoToExternalUrl = 32, // 32 <- go to external url
        PostEdit = 33, // 33 <- go to post edition
        UserRequestFront = 34, // 34 <- go to user request page
        UserRequestAdmin = 35, // 35 <- go to user request page
        GoToTrustedUserAdmin = 36, // 36 <- go to trusted user page
        EditScheduledshare = 37, // 37 <- go to scheduled share page
        DisplayBonusly = 38, // 38 <go to bonusly admin page
        ExportUserList = 39, // 39 <- go to export user list page
        ActivatePostNotifications = 40,
        ClaimBadge = 41,
        CompetitionChatMessage = 42,
        Likes = 43,
        Mentions = 44,
        OpenCompetitionChat = 45,
        OpenPost = 46,
        Reactions = 47,
        TryOpenLink = 48
    }
}
