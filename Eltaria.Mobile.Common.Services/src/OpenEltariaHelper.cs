namespace Eltaria.Mobile.Common.Services
{
    /// <summary>
    /// The OpenEltaria code the user signs in with: an open community is reached by its code
    /// rather than by a company e-mail. An app built for one community has a fixed code, from its
    /// configuration; otherwise the code the user typed is used until it is reset.
    /// </summary>
    public class OpenEltariaHelper
    {
        private static readonly object Instancelock = new object();
        private static OpenEltariaHelper _instance;

        private string _staticCode;
        private string _dynamicCode;

        public static OpenEltariaHelper Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new OpenEltariaHelper();
                    }

                return _instance;
            }
        }

        /// <summary>
        /// The typed code when there is one, else the app's fixed code, else null.
        /// </summary>
        public string OpenEltariaCode => !string.IsNullOrWhiteSpace(_dynamicCode) ? _dynamicCode : _staticCode;

        public bool IsOpenEltaria => !string.IsNullOrWhiteSpace(OpenEltariaCode);

        public void SetStaticOpenEltaria(string code)
        {
            _staticCode = code;
        }

        public void SetDynamicOpenEltaria(string code)
        {
            _dynamicCode = code;
        }

        /// <summary>
        /// Forgets the typed code; an app built for one community keeps its fixed code.
        /// </summary>
        public void ResetEltariaCode()
        {
            _dynamicCode = null;
        }
    }
}
