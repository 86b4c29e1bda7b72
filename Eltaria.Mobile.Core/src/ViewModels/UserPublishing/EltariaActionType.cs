/*
 * Publishing action kinds with explicit numbers: None is zero and the default, Cancel is 9 and
 * QuickPoll is 10.
 */
namespace Eltaria.Mobile.Core.ViewModels.UserPublishing
{
    public enum EltariaActionType
    {
        None = 0,
        Link = 1,
        Idea = 2,
        TakePicture = 3,
        Pictures = 4,
        Video = 5,
        Network = 6,
        Kudos = 7,
        UserRequest = 8,
        Cancel = 9,
        QuickPoll = 10
    }
}
