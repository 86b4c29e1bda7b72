/*
 * Kinds of items in the forest list; Planter is the default value.
 */
namespace Eltaria.Mobile.Core.ViewModels.Forest
{
    public enum ForestItemType
    {
        Planter,
        
        Tree,
        WithTitle,
        Title
    }
}
