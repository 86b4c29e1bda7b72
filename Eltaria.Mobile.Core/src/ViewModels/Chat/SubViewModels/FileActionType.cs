/*
 * Names the two file actions; Copy is the default zero value.
 */
namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    public enum FileActionType
    {
        Copy,

        Open
    }
}
