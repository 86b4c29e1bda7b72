/*
 * Lists of company choices for a post, with a count of those already holding it.
 */
using Eltaria.DataObject.Common;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Picking
{
    public class PostCompanyInfosSdo
    {
        public List<SelectListItemSdo> UserCompanyList { get; set; }
        public List<SelectListItemSdo> ExistingPostCompanyList { get; set; }
        /// <summary>
        /// Reads ExistingPostCompanyList.Count on each access, so that list must be assigned before
        /// the count is read.
        /// </summary>
        public int NbExistingCopies => ExistingPostCompanyList.Count;
    }
}
