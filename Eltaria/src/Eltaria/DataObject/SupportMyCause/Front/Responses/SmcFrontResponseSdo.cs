/*
 * Abstract front response built on the API controller response, adding a type tag that concrete
 * subclasses must supply.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.SupportMyCause.Front.Responses
{
    public abstract class SmcFrontResponseSdo : ControllerResponsePcl
    {
        public SmcFrontResponseSdo() : base() { }
        public SmcFrontResponseSdo(bool success) : base(success) { }
        public SmcFrontResponseSdo(bool success, string message) : base(success, message) { }

        /// <summary>
        /// Read-only; subclasses supply it by overriding the getter.
        /// </summary>
        public abstract SmcFrontResponseTypeSdo SmcFrontResponseType { get; }
    }
}
