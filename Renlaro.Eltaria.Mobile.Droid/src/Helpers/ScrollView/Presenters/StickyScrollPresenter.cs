/*
 * Holds the sticky-header logic for StickyScrollView and drives the view through
 * IStickyScrollPresentation. On the first layout it reads the header view id from the styled
 * attributes and asks the view to find that header. The view then reports the header's top, and
 * each scroll compares the scroll offset with that top to pin or release the header. It also
 * records whether any scroll has happened, which the view saves and restores.
 */
using Renlaro.Eltaria.Mobile.Droid.Helpers.ScrollView.Providers.Interfaces;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.ScrollView.Presenters
{
    public class StickyScrollPresenter
    {
        private readonly IResourceProvider _typedArrayResourceProvider;

        private IStickyScrollPresentation _stickyScrollPresentation;

        private int _stickyHeaderInitialLocation;

        private bool _isFooterSticky;
        private bool _isHeaderSticky;

        public StickyScrollPresenter(IStickyScrollPresentation stickyScrollPresentation, IResourceProvider typedArrayResourceProvider)
        {
            _typedArrayResourceProvider = typedArrayResourceProvider;
            _stickyScrollPresentation = stickyScrollPresentation;
        }

        public bool Scrolled { get; set; }

        public void OnGlobalLayoutChange(int headerRes)
        {
            // headerRes is an index into the styled attributes; a result of 0 means no header was
            // set, and nothing is initialized. The attributes are recycled afterwards, so the
            // provider is read only this once.
            var stickyHeaderViewId = _typedArrayResourceProvider.GetResourceId(headerRes);
            if (stickyHeaderViewId != 0)
            {
                _stickyScrollPresentation.InitHeaderView(stickyHeaderViewId);
            }

            _typedArrayResourceProvider.Recycle();
        }

        public void InitStickyHeader(int headerTop)
        {
            // Until this runs the value is 0, so any positive scroll asks the view to pin the
            // header; the view ignores this while it has no header.
            _stickyHeaderInitialLocation = headerTop;
        }

        public void OnScroll(int scrollY)
        {
            Scrolled = true;
            HandleHeaderStickiness(scrollY);
        }

        private void HandleHeaderStickiness(int scrollY)
        {
            // Past the header's original top, the header is shifted down by the overshoot: a top
            // of 200 and a scrollY of 350 give StickHeader(150), which keeps it at the visible
            // top. At 200 or less it is released.
            if (scrollY > _stickyHeaderInitialLocation)
            {
                _stickyScrollPresentation.StickHeader(scrollY - _stickyHeaderInitialLocation);
                _isHeaderSticky = true;
            }
            else
            {
                _stickyScrollPresentation.FreeHeader();
                _isHeaderSticky = false;
            }
        }

        public bool IsFooterSticky()
        {
            return _isFooterSticky;
        }

        public bool IsHeaderSticky()
        {
            return _isHeaderSticky;
        }
    }
}
