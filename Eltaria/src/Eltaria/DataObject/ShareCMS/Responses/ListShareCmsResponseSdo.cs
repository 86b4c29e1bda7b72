/*
 * Front-end response listing share configurations along with the consent screen texts. The
 * parameterless constructor leaves both null, while the two-argument one passes true to the base
 * response and stores the given list and texts unchanged.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;

namespace Eltaria.DataObject.ShareCMS.Responses
{
    public class ListShareCmsResponseSdo : ControllerResponsePcl
    {
        public ListShareCmsResponseSdo()
        {

        }

        public ListShareCmsResponseSdo(List<FrontShareCmsSdo> frontShareCmsList, FrontShareCmsConsentTextsSdo texts) : base(true)
        {
            FrontShareCmsList = frontShareCmsList;
            FrontShareCmsConsentTexts = texts;
        }

        public FrontShareCmsConsentTextsSdo FrontShareCmsConsentTexts { get; set; }
        public List<FrontShareCmsSdo> FrontShareCmsList { get; set; }
    }
}
