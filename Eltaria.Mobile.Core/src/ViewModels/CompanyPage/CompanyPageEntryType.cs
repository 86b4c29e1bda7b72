/*
 * Company page entry kinds; implicit numbering makes Sdk zero and the default.
 */
namespace Eltaria.Mobile.Core.ViewModels.CompanyPage
{
    public enum CompanyPageEntryType
    {
        Sdk,
        CompanyPage,
        Segmentation,
        ArticleList
    }
}
