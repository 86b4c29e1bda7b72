/*
 * Request to save a set of register texts, with a consistency check to run before the save.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Register.AdminRegisterTexts
{
    public class UpdateRegisterTextRequest
    {
        public List<AdminRegisterTextSdo> RegisterTexts { get; set; }
        public bool CustomTextSelected { get; set; }

        /// <summary>
        /// An empty list is valid. Otherwise every item needs a non-blank culture, all default
        /// items must share one culture, and at least one default must exist. For example, fr
        /// (default) plus en gives true; fr (default) plus en (default) gives false; fr plus en
        /// with no default gives false.
        /// </summary>
        public bool IsValid()
        {
            if (!RegisterTexts.Any())
            {
                return true;
            }
            string defaultCulture = null;
            foreach (var item in RegisterTexts)
            {
                if (item.IsDefault)
                {
                    // A repeated default in the same culture passes, while a default in a second
                    // culture fails at once.
                    if (defaultCulture != null && defaultCulture != item.Culture)
                    {
                        return false;
                    }
                    defaultCulture = item.Culture;
                }

                if (string.IsNullOrWhiteSpace(item.Culture))
                {
                    return false;
                }
            }
            // This is reached only when every culture is non-blank, so the result is false only
            // when no item was marked default.
            return (!string.IsNullOrWhiteSpace(defaultCulture));
        }
    }
}
