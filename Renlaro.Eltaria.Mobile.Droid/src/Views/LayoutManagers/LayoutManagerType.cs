/*
 * Names eight layout manager kinds; with no explicit values they take 0 to 7 in declaration order,
 * so reordering members changes their integer values.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Views.LayoutManagers
{
    public enum LayoutManagerType
    {
        GridLayoutManager,
        VerticalLinearLayoutManager,
        VerticalCatchExceptionLinearLayoutManager,
        HorizontalCatchExceptionLinearLayoutManager,
        ChatMessageReactionsLayoutManager,
        CatchExceptionGridLayoutManager,
        CenterGridLayoutManager,
        HorizontalGridLayoutManager
    }
}
