using Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper
{
    /// <summary>
    /// Contract for a list with sticky section headers. The adapter reports which positions are
    /// headers, which header each item belongs to, and how to inflate and fill a header view.
    /// GetHeaderPositionForItem and IsHeader must agree, so a header position maps to itself.
    /// Returning NO_POSITION is what lets the sticky header disappear at the top of the list or
    /// hand over at a section boundary.
    /// </summary>
    public interface IStickyHeader
    {
        /// <summary>
        /// Return the position of the header item for a given item position. e.g the first
        /// item of a section.
        ///
        /// If the given item is a header itself then return its position.
        /// Otherwise, sections are not contiguous e.g expanded item section followed by
        /// collapsed item section. Therefore we can assume that headers can be sticky only
        /// for items above them within the same section.
        /// Therefore, return 'NO_POSITION' if header data is not found within the same section.
        /// NO_POSITION should be returned when
        ///
        /// a) an item position does not have any header above it within its section e.g
        /// the item is the first item in the list. In this case the header is not displayed.
        ///
        /// or
        ///
        /// b) Item position is the first item of the next section, in which case the
        /// previous section header should not stick and the new header section should
        /// be displayed.
        ///
        /// Override this method in case the position of your header differs in your data set
        /// i.e in case you do not have the header at the top position of your section.
        ///
        /// </summary>
        /// <param name="itemPosition">Current item in focus for which header is to be found</param>
        int GetHeaderPositionForItem(int itemPosition);

        /// <summary>
        /// Return the header layout resource id.
        /// This will be used by the inflater to inflate the header view for a given header
        /// position returned by GetHeaderPositionForItem(). This is also used to fix the
        /// layout size of the header.
        /// </summary>
        /// <param name="headerPosition">Position of the header for which layout resource is needed</param>
        /// <returns>Layout resource id</returns>
        int GetHeaderLayout(int headerPosition);

        /// <summary>
        /// Populate data in your inflated header view. Here you can use the header
        /// position to get the header data for your section and bind it in your
        /// header view.
        ///
        /// Example:
        /// TextView tv = header as TextView;
        ///
        /// If you are using a recyclerview adapter to store your data,
        /// you could get the header text for your section like,
        ///
        /// tv.setText(mAdapter.getSectionHeader(headerPosition));
        ///
        /// </summary>
        /// <param name="header">Header view for which the data needs to be binded</param>
        /// <param name="headerPosition">Position of the header</param>
        void BindHeaderData(View header, int headerPosition);

        /// <summary>
        /// Return true if the current item position is a header. 
        /// <param name="itemPosition">Position of the item being checked. If it is the header it will return 'true'</param>
        /// </summary>
        bool IsHeader(int itemPosition);
    }
}
