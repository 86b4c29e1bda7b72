/*
 * Names one provider media container by id and name, with a selection flag, and can copy itself.
 */
namespace Eltaria.DataObject.Media.Embed
{
    public class MediaEmbedProviderMediaContainerSdo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool Selected { get; set; }

        /// <summary>
        /// Copies all three properties into a new object, so setting Selected on the copy leaves
        /// the source unchanged.
        /// </summary>
        public MediaEmbedProviderMediaContainerSdo Clone()
        {
            return new MediaEmbedProviderMediaContainerSdo
            {
                Id = Id,
                Name = Name,
                Selected = Selected,
            };
        }


    }
}
