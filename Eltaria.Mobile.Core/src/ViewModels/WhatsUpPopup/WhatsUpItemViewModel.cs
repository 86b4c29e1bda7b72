/*
 * Base for What's Up entries: holds the item Id, the kind fixed by each subclass constructor, and
 * the IsUniqueItem flag and RemoveCommand that callers set.
 */
using MvvmCross.Commands;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;

public class WhatsUpItemViewModel : BaseViewModel
{
    public WhatsUpItemViewModel(WhatsUpType type)
    {
        Type = type;
    }

    public Guid Id { get; set; }

    public WhatsUpType Type { get; set; }
    public bool IsUniqueItem { get; set; }
    public IMvxAsyncCommand<WhatsUpItemViewModel> RemoveCommand { get; set; }
}
