/*
 * One policy entry as shown in sign-up and footer lists: ordering, type, links, display texts,
 * content, and the user and content cultures.
 */
using Eltaria.DataObject.EnumObjects;

namespace Eltaria.DataObject.Legal
{
    public class PoliciesItemInfosSdo
    {
        public PoliciesItemInfosSdo()
        {

        }

        public int SignUpOrder { get; set; }
        public int FooterOrder { get; set; }
        public CguTypeSdo CguType { get; set; }
        public string XhrLink { get; set; }
        public string Link { get; set; }
        public string LinkText { get; set; }
        public string SignUpText { get; set; }
        public string FooterText { get; set; }
        public string Content { get; set; }
        public string UserCulture { get; set; }
        public string ContentCulture { get; set; }

        /// <summary>
        /// Copies every property one by one. All are value types or strings, so the copy shares
        /// nothing mutable, but any new property must be added here too or clones will lose it.
        /// </summary>
        public PoliciesItemInfosSdo Clone()
        {
            return new PoliciesItemInfosSdo
            {
                SignUpOrder = SignUpOrder,
                FooterOrder = FooterOrder,
                CguType = CguType,
                XhrLink = XhrLink,
                Link = Link,
                LinkText = LinkText,
                SignUpText = SignUpText,
                FooterText = FooterText,
                Content = Content,
                UserCulture = UserCulture,
                ContentCulture = ContentCulture
            };
        }
    }
}
