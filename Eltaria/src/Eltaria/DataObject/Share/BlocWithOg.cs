/*
 * Block with Og title, image and description strings, used as a base by PrevisuOgBloc.
 */
namespace Eltaria.DataObject.Share
{
    public class BlocWithOg : Bloc
    {
        public string PostOgTitle { get; set; }

        public string PostOgImage { get; set; }

        public string PostOgDescription { get; set; }
    }
}
