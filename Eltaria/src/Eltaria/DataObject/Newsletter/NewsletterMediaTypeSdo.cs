namespace Eltaria.DataObject.Newsletter
{
    public enum NewsletterMediaTypeSdo
    {
        /// <summary>
        /// SmallImageLeft is pinned at 0; the rest follow by position.
        /// </summary>
        SmallImageLeft = 0,
        ImageLeft,
        ImageTop,
        OneBig,
        CompanyLogo // Just used for header component
    }
}
