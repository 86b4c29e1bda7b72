/*
 * Carries a controller's result as a success flag, a numeric code and a message; the constructors
 * only fill different subsets of these, so every unfilled property keeps its default.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses
{
    /// <summary>
    /// Packaged Controller's responses
    /// </summary>
    public class ControllerResponsePcl
    {
        public bool Success { get; set; }

        public int Code { get; set; }

        /// <summary>
        /// Defaults to empty rather than null, so the constructors without a message still leave a
        /// usable string.
        /// </summary>
        public string Message { get; set; } = string.Empty;

        public ControllerResponsePcl()
        {
        }


        public ControllerResponsePcl(bool success)
        {
            this.Success = success;
        }

        public ControllerResponsePcl(bool success, string message)
        {
            Success = success;
            Message = message;
        }

        public ControllerResponsePcl(bool success, int code, string message)
        {
            Success = success;
            Code = code;
            Message = message;
        }

        /// <summary>
        /// Message stays empty here, and in the other constructors without a code, Code stays 0.
        /// </summary>
        public ControllerResponsePcl(bool success, int code)
        {
            Success = success;
            Code = code;
        }
    }
}
