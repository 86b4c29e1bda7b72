/*
 * Wraps one UgcChoice so a navigation call can return it.
 */
namespace Eltaria.Mobile.Core.ViewModels.Ugc.Bookmarks;

public class UgcChoiceNavigationResult
{
    public UgcChoiceNavigationResult(UgcChoice value)
    {
        Value = value;
    }

    public UgcChoice Value { get; set; }
}
