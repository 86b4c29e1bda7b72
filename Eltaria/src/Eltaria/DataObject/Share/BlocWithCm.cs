/*
 * Block with Cm title, image and description strings, used as a base by the Cm preview blocks.
 */
namespace Eltaria.DataObject.Share
{
    public class BlocWithCm : Bloc
    {
        public string PostCmTitle { get; set; }

        public string PostCmImage { get; set; }

        public string PostCmDescription { get; set; }
    }
}
