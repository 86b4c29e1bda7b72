/*
 * Loads what a kudos edit form needs in one response: the kudos itself, the actions available on
 * it, uploader settings, selectable categories and language content details.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.PermissionScope;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Kudos
{
    public class KudosEditLoadResponsePcl : ControllerResponsePcl
    {
        public KudosSdo KudoForm { get; set; }
        public List<EntityActionSdo> AvailableActions { get; set; }
        public UploaderInfosSdo UploaderInfo { get; set; }
        public IEnumerable<KudosCategorySdo> AvailableCategories { get; set; }
        public LanguageContentInfosSdo LangInfos { get; set; }
    }
}
