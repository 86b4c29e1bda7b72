/*
 * Error kind of front response: each constructor forwards its arguments unchanged to the base, and
 * the type tag is fixed.
 */
namespace Eltaria.DataObject.SupportMyCause.Front.Responses
{
    public class SmcFrontErrorResponseSdo : SmcFrontResponseSdo
    {
        public SmcFrontErrorResponseSdo()
            : base()
        {
        }

        public SmcFrontErrorResponseSdo(bool s)
            : base(s)
        {
        }

        public SmcFrontErrorResponseSdo(bool s, string m)
            : base(s, m)
        {
        }
        /// <summary>
        /// Returns Error whatever success flag was passed in.
        /// </summary>
        public override SmcFrontResponseTypeSdo SmcFrontResponseType
        {
            get { return SmcFrontResponseTypeSdo.Error; }
        }

    }
}
