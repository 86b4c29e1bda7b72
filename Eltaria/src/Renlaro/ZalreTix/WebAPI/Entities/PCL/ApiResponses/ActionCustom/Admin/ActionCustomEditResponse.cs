/*
 * Holds two response types: the edit-load one bundles a wrapped custom action with its language
 * and uploader details, while the edit result adds nothing to the base response.
 */
using Eltaria.DataObject.ActionType;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.PermissionScope;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ActionCustom.Admin
{
    public class ActionCustomEditLoadResponsePcl : ControllerResponsePcl
    {
        public EntityActionsWrapper<ActionTypeCustomSdo> ActionCustom { get; set; }
        public LanguageContentInfosSdo LangInfos { get; set; }
        public UploaderInfosSdo UploaderInfos { get; set; }
    }

    public class ActionCustomEditResponsePcl : ControllerResponsePcl
    { }
}
